/*
 * Drives a companion robot that stays inert until another robot of the same tag bumps into it,
 * after which each left click pushes it toward the cursor and shows a flame aimed there.
 * Collisions and triggers route by tag: some start a death coroutine, some detach the arm links,
 * and coins add to the shared coin count. Every death path calls Separar on both arms. Most paths
 * deactivate the object, but Muerte only disables this script. Teleport sets a lock that
 * ActivateTeleport clears in two timed stages.
 */
using UnityEngine;
using System.Collections;

public class RobotFriend : MonoBehaviour
{
    #region Variables

    private Rigidbody2D rbFisica;
    private Transform trTransform;
    private Vector2 v2PosicionMouse;
    /// <summary>
    /// Scratch values for the click handler; they are rewritten on every accepted click.
    /// </summary>
    private float fDistancia, fFactor, fAnguloLLama;

    public float fFuerza;
    public GameObject goLlama;
    public RobotArm sRightArm, sLeftArm;
    public BoxCollider2D bcRightArm, bcLeftArm;
    /// <summary>
    /// bTeleportable is the teleport cooldown lock. bActivado gates clicks and stops Activar from
    /// running twice.
    /// </summary>
    private bool bTeleportable, bActivado;

    #endregion

    #region Monobehaviour

    private void Awake()
    {
        rbFisica = GetComponent<Rigidbody2D>();
        trTransform = transform;
    }

    private void Start()
    {
        bTeleportable = true;
        bActivado = false;        
    }

    private void Update()
    {
        // A click is accepted only while the game is running, the main robot is neither paused nor
        // delayed, and this friend has been activated.
        if (Input.GetMouseButtonDown(0) && GameManager.bGame && !Robot.paused && !Robot.delay && bActivado)
        {
            // The z of 10 is the depth passed to ScreenToWorldPoint, so the result is a world
            // point that distance from the camera.
            v2PosicionMouse = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
            fDistancia = Vector2.Distance(rbFisica.position, v2PosicionMouse);
            // The impulse below is (target - position) * fFuerza / distance, so its size is always
            // fFuerza whatever the distance; e.g. fFuerza 10 at distance 5 scales a length-5
            // vector by 2. A click exactly on the robot gives distance 0 and no push.
            fFactor = fDistancia > 0 ? fFuerza / fDistancia : 0;
            // Halving the current velocity first keeps old momentum from outweighing the new push.
            // A robot moving at 6 keeps 3 before the fixed-size impulse is added.
            rbFisica.velocity /= 2;
            rbFisica.AddForce((v2PosicionMouse - rbFisica.position) * fFactor, ForceMode2D.Impulse);
            Vector2 v2Direccion = v2PosicionMouse - rbFisica.position;
            float fAngle = Mathf.Atan2(v2Direccion.y, v2Direccion.x) * Mathf.Rad2Deg;
            // The rotation is offset by -270 degrees. A click straight to the right gives fAngle 0
            // and a rotation of -270, which is the same as 90.
            goLlama.transform.rotation = Quaternion.AngleAxis((fAngle - 270f), Vector3.forward);
            goLlama.SetActive(true);
        }
    }

    private void OnBecameInvisible()
    {
        // Becoming invisible only counts as leaving the game when the position is also outside the
        // PlayArea bounds. Going off camera while still inside them does nothing.
        if (trTransform.position.y > PlayArea.Top || trTransform.position.y < PlayArea.Bottom || trTransform.position.x > PlayArea.Right || trTransform.position.x < PlayArea.Left)
        {
            // The death sound plays only while a game is running, but the arms are detached and
            // the object is deactivated either way.
            if (GameManager.bGame)
            {
		AudioManager.play("MuerteRobotFriend");
            }
            Separar();
            gameObject.SetActive(false);
        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        switch (coll.transform.tag)
        {
            // Contact with another RobotFriend is what switches this one on.
            case "RobotFriend":
                Activar();
                break;
            case "Ovni":
                StartCoroutine(MuerteOvni());
                break;
            case "Gargantua":
                StartCoroutine(MuerteGargantua());
                break;
            case "MuerteFuego":
                StartCoroutine(MuerteFuego());
                break;
            case "Muerte":
                StartCoroutine(Muerte());
                break;
            case "Meteorito":
                Separar();
                break;
            case "MeteoritoFollow":
                // The meteor is told to stop following before the arms are detached.
                coll.gameObject.SendMessage("DejarDeSeguir");
                Separar();
                break;
            case "Moon":
                AudioManager.play("Meteorito2");
                break;
            case "PlayerSuelta":
                Separar();
                break;
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.transform.tag == "Coin")
        {
            // A small coin is worth 1 and a big coin 25. Each is destroyed on pickup so it is
            // counted only once.
            CoinManager.instancia.addCoin(1);
            Destroy(coll.gameObject);
        }
        else if (coll.transform.tag == "CoinBig")
        {
            CoinManager.instancia.addCoin(25);
            Destroy(coll.gameObject);
        }
    }

    #endregion

    #region ACTION

    /// <summary>
    /// Runs once only. It enables both arm colliders so the arms can take part in collisions, then
    /// adds a spin through Empujon.
    /// </summary>
    private void Activar()
    {
        if (!bActivado)
        {
            AudioPickUps.play("Activar_Friend");
            bActivado = true;
            bcRightArm.enabled = true;
            bcLeftArm.enabled = true;            
            Empujon();
        }
    }

    /// <summary>
    /// Asks both arms to let go. Every death path and several collision tags go through here.
    /// </summary>
    private void Separar()
    {
        sRightArm.SepararArms();
        sLeftArm.SepararArms();
    }

    public void TocadoLaser() { StartCoroutine(MuerteOvni()); }

    #endregion

    #region MUERTE

    /// <summary>
    /// Collapses the robot in place. Physics is frozen, the hinge joints are released, child bodies
    /// get drag, every child collider is switched off, and sprites move to the Background sorting
    /// layer. The object then pulses bigger and back.
    /// </summary>
    private IEnumerator Muerte()
    {
        AudioManager.play("MuerteFriend");
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        rbFisica.isKinematic = true;
        Empujon();
        foreach (HingeJoint2D joint in gameObject.GetComponents<HingeJoint2D>())
        {
            joint.enabled = false;
        }
        foreach (Rigidbody2D child in gameObject.GetComponentsInChildren<Rigidbody2D>())
        {
            child.drag = 4f;
        }
        foreach (BoxCollider2D BoxColl in gameObject.GetComponentsInChildren<BoxCollider2D>())
        {
            BoxColl.enabled = false;
        }
        foreach (SpriteRenderer spSprite in gameObject.GetComponentsInChildren<SpriteRenderer>())
        {
            spSprite.sortingLayerName = "Background";
            spSprite.sortingOrder = 5;
        }
        // Both loops run the same number of steps, so scale grows by a factor of 1.05 each step
        // and then falls back to about where it started.
        for (float i = 1f; i > 0; i -= 0.1f)
        {
            trTransform.localScale *= 1.05f;
            yield return new WaitForSeconds(0.005f);
        }
        for (float i = 1f; i > 0f; i -= 0.1f)
        {
            trTransform.localScale /= 1.05f;
            yield return new WaitForSeconds(0.005f);
        }
        Separar();
        // Unlike the other deaths, this leaves the GameObject active and only stops this script,
        // so clicks and callbacks here no longer run.
        this.enabled = false;
    }

    private IEnumerator MuerteOvni()
    {
        AudioManager.play("MuerteLaserFriend");
        rbFisica.velocity *= 0.3f;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        SpriteRenderer rend = gameObject.GetComponent<SpriteRenderer>();
        // The loop fades colour and alpha together from 1 by 0.02 per step, about 50 steps of 0.01
        // s each. GetComponentsInChildren also returns this object's own renderer.
        for (float i = 1f; i > 0; i -= 0.02f)
        {
            rend.color = new Color(i, i, i, i);
            foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>())
            {
                child.color = new Color(i, i, i, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        Separar();
        gameObject.SetActive(false);
    }

    private IEnumerator MuerteFuego()
    {
        AudioManager.play("MuerteFuegoFriend");
        rbFisica.isKinematic = true;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        SpriteRenderer rend = gameObject.GetComponent<SpriteRenderer>();
        // The robot darkens toward black while alpha stays at 1, so it turns black instead of
        // fading out.
        for (float i = 1f; i > 0; i -= 0.02f)
        {
            rend.color = new Color(i, i, i, 1f);
            foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>())
            {
                child.color = new Color(i, i, i, 1f);
            }
            yield return new WaitForSeconds(0.01f);
        }
        Separar();
        gameObject.SetActive(false);
    }

    private IEnumerator MuerteGargantua()
    {
        AudioManager.play("MuerteGargantuaFriend");
        // Root and child velocities are cleared so only the torque added below moves it while it
        // shrinks and fades.
        rbFisica.velocity = Vector2.zero;
        foreach (Rigidbody2D child in gameObject.GetComponentsInChildren<Rigidbody2D>())
        {
            child.velocity = Vector2.zero;
        }
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        rbFisica.AddTorque(1000.0f);
        SpriteRenderer rend = gameObject.GetComponent<SpriteRenderer>();
        for (float i = 1f; i > 0; i -= 0.02f)
        {
            rend.color = new Color(1f, 1f, 1f, i);
            // Scale follows i downward, so the robot shrinks as it fades.
            trTransform.localScale = new Vector3(i, i, 0f);
            foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>())
            {
                child.color = new Color(1f, 1f, 1f, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        Separar();
        gameObject.SetActive(false);
    }

    #endregion

    #region PowerUps

    /// <summary>
    /// Adds a fixed spin of 50. Activar and Muerte both use it.
    /// </summary>
    public void Empujon()
    {
        rbFisica.AddTorque(50.0f);
    }

    #endregion

    #region Teleports

    /// <summary>
    /// Ignored while the lock is set. Velocity is cleared, the robot and both arms are moved to
    /// pos, and the body is made kinematic so physics does not throw it off the spot.
    /// </summary>
    public void Teleport(Vector3 pos)
    {
        if (bTeleportable)
        {
            AudioManager.play("Teleport");
            rbFisica.velocity = Vector2.zero;
            transform.position = pos;
            sRightArm.TeleportRobots(pos);
            sLeftArm.TeleportRobots(pos);
            rbFisica.isKinematic = true;
            bTeleportable = false;
            StartCoroutine(ActivateTeleport());
        }
    }

    /// <summary>
    /// For 0.3 s the body stays kinematic, and after another 0.3 s teleports are accepted again.
    /// This keeps the connected teleporter's trigger from sending the robot straight back.
    /// </summary>
    public IEnumerator ActivateTeleport()
    {
        yield return new WaitForSeconds(0.3f);
        rbFisica.isKinematic = false;
        yield return new WaitForSeconds(0.3f);
        bTeleportable = true;
    }

    #endregion
}
