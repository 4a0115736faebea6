/*
 * Lets a robot arm grab one mini-robot on contact by enabling its hinge joint to that mini-robot's
 * body. A grab needs a MiniRobots-tagged object, neither side already connected, and
 * Robot.bMuriendo false. SepararArms re-enables the mini-robot's collider, disconnects it, and
 * restores the arm's layer after 0.6 seconds. SepararArmsMoon drops the link straight away and
 * moves the mini-robot to another layer. TeleportRobots carries a held mini-robot along.
 */
using UnityEngine;
using System.Collections;

public class RobotArm : MonoBehaviour {

    HingeJoint2D hjArticulacion;
    bool connected;
    GameObject goMiniRobotConectado;

	void Start () {

        hjArticulacion = gameObject.GetComponent<HingeJoint2D>();
        connected = false;
	}

    void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.transform.tag == "MiniRobots" && !connected && !Robot.bMuriendo && !coll.gameObject.GetComponent<miniRobot>().connected)
        {
			AudioMiniRobots.play("MiniRobotAgarrar");
            connected = true;
            goMiniRobotConectado = coll.gameObject;
            goMiniRobotConectado.gameObject.GetComponent<miniRobot>().Conectar(gameObject);
            hjArticulacion.enabled = true;
			hjArticulacion.connectedBody = coll.gameObject.GetComponent<Rigidbody2D>();
			hjArticulacion.connectedAnchor = new Vector2(0.13f,0);	//los ajustes son a ojo, no hay mas
			hjArticulacion.anchor = new Vector2 (-0.25f, 0);	//los ajustes son a ojo, no hay mas
			// The arm stays on layer 19 while it holds a mini-robot. ChangeConnectedStatus or
			// SepararArmsMoon set it back to 17.
			gameObject.layer = 19;
			goMiniRobotConectado.GetComponent<Renderer> ().sortingLayerName = GetComponent<Renderer> ().sortingLayerName;	//para que este delante
			goMiniRobotConectado.GetComponent<CircleCollider2D> ().enabled = false;	//el MiniRobot ya no colisiona contra nada
        }
    }

    public void SepararArms()
    {
        if (connected)
        {
			AudioMiniRobots.play("perder_minirobot");
            // The connected flag and hinge are reset only when the held object still exists.
            if (goMiniRobotConectado != null){
                goMiniRobotConectado.GetComponent<CircleCollider2D>().enabled = true;
                goMiniRobotConectado.GetComponent<miniRobot>().Desconectar();
                hjArticulacion.enabled = false;
                goMiniRobotConectado = null;
                connected = false;
                // A coroutine cannot start on an inactive or disabled behaviour. In that case the
                // layer is not restored here.
                if(isActiveAndEnabled){
                    StartCoroutine(ChangeConnectedStatus());
                }
            }
        }
    }

    public void SepararArmsMoon()
    {
        if (connected) 
        {
            // Unlike SepararArms, this leaves the mini-robot's collider disabled and does not call
            // Desconectar. It changes the mini-robot's layer instead.
            goMiniRobotConectado.gameObject.layer = 20;
            goMiniRobotConectado = null;
            connected = false;
            hjArticulacion.enabled = false;
			gameObject.layer = 17;
        }
    }

    IEnumerator ChangeConnectedStatus()
    {
        yield return new WaitForSeconds(0.6f);
        gameObject.layer = 17;
    }

    public void TeleportRobots(Vector3 pos)
    {
        // Only a held mini-robot is moved, placed at the exact teleport point.
        if (connected)
        {
            goMiniRobotConectado.transform.position = pos;
        }
    }
}
