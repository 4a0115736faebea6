/*
 * Launches bodies tagged Player, Meteorito or RobotFriend that touch this trigger along the line
 * from this object toward DirectionTurbo, using both positions as they were at Start. Contact
 * stores the body and its mass, then Turbo brakes it, zeroes its velocity and applies an impulse;
 * for the player it also holds Robot.delay for fTiempo seconds.
 */
using UnityEngine;
using System.Collections;

public class AddTurbo : MonoBehaviour {

    public float fTiempo, fForce;
    private float fFactor;
    private Vector2 v2PuntoA, v2PuntoB, v2Direction;
    private Rigidbody2D rbAux;
    private float fMultiplicador;
    public GameObject DirectionTurbo;
    public static float fTiempoTotal;
    private bool bActive;

    void Start() {
        v2PuntoA = new Vector2(transform.position.x, transform.position.y);
        v2PuntoB = new Vector2(DirectionTurbo.transform.position.x, DirectionTurbo.transform.position.y);
        bActive = true;
    }

    void OnTriggerEnter2D(Collider2D coll) {

        if (coll.tag == "Player" || coll.tag == "Meteorito" || coll.tag == "RobotFriend") {
            // Stays false until the impulse lands, so contacts during the brake are ignored and
            // rbAux keeps its body.
            if (bActive) {
                rbAux = coll.attachedRigidbody;
                fMultiplicador = rbAux.mass;
                StartCoroutine("Turbo", coll.tag);
                bActive = false;
            }
        }
    }

    IEnumerator Turbo(string name) {
        if (GetComponent<SpriteRenderer>().isVisible) {
            AudioManager.play("Turbo");
        }

        if (name == "Player") {
            if (!Robot.delay && RobotPowerUps.bDefault) {
                AudioRobots.play("Yuhu");
            }

            Robot.delay = true;
            ScreenShake.Instance.Shake();
        }

        // A drag of 1000 for 0.03 s halts the body; drag is then set to Robot.fRobotDrag whatever
        // the tag.
        rbAux.drag = 1000;
        yield return new WaitForSeconds(0.03f);
        rbAux.drag = Robot.fRobotDrag;
        rbAux.velocity = Vector2.zero;
        v2Direction = v2PuntoB - v2PuntoA;
        // Dividing by the distance gives a velocity change of fForce: points 2 apart and fForce 10
        // give factor 5 and a vector of length 10, then times mass.
        fFactor = fForce / Vector2.Distance(v2PuntoA, v2PuntoB);
        rbAux.AddForce(v2Direction * fFactor * fMultiplicador, ForceMode2D.Impulse);
        bActive = true;

        if (name == "Player") {
            // fTiempoTotal is static, so a newer player launch from any turbo moves the deadline,
            // and this check then leaves Robot.delay true.
            fTiempoTotal = Time.time + fTiempo;
            yield return new WaitForSeconds(fTiempo);
            if (Time.time >= fTiempoTotal) {
                Robot.delay = false;
            }
        }

    }
}
