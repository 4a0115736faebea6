/*
 * Chases the player's rigidbody at a steady speed while visible, and turns kinematic and stops
 * chasing while off-screen. RobotPowerUps events set the mass to 10 while the robot is big and
 * back to fMass afterwards. While the robot isn't big, touching MeteoritoPlus or a PipeMove raises
 * the mass, and leaving that contact lowers it again. DejarDeSeguir pauses the chase for one
 * second.
 */
using UnityEngine;
using System.Collections;

public class MeteoritoFollow : MonoBehaviour {

    private Rigidbody2D rbFisica;
    public float fSpeed;
    private float fFactor;
    private Rigidbody2D rbRobot;
    private Vector2 v2Direccion;

    private bool bFollow;
    private  float fMass;
    void OnEnable()
    {
        // Fetched here because the handlers subscribed below may run before Start.
        rbFisica = GetComponent<Rigidbody2D>();
        fMass = 1.0f;
        RobotPowerUps.RobotBigPower += isBig;
        RobotPowerUps.RobotDefaultPower += isSmall;
    }
    void OnDisable()
    {
        RobotPowerUps.RobotBigPower -= isBig;
        RobotPowerUps.RobotDefaultPower -= isSmall;
    }

    void isBig()
    {
        rbFisica.mass = 10f;
    }
    void isSmall()
    {
        rbFisica.mass = fMass;
    }

    void Start () {
        rbFisica = GetComponent<Rigidbody2D>();
        rbRobot = GameObject.FindWithTag("Player").GetComponent<Rigidbody2D>();
        // The chase starts only if the object is already visible at Start.
        if (GetComponent<Renderer>().isVisible)
        {
            rbFisica.isKinematic = false;
            bFollow = true;
        }
        else
        {
            rbFisica.isKinematic = true;
            bFollow = false;
        }
    }
    void FixedUpdate()
    {
        if (bFollow)
        {
            // fSpeed over the distance, multiplied by the offset, moves the meteor fSpeed units
            // per second toward the robot. For example, at 4 units with fSpeed 2 the factor is
            // 0.5.
            fFactor = fSpeed / Vector2.Distance(rbFisica.position,rbRobot.position);
            v2Direccion = rbRobot.position - rbFisica.position;
            rbFisica.MovePosition(rbFisica.position + v2Direccion * fFactor * Time.deltaTime);
        }
    }
    void OnBecameInvisible()
    {
        rbFisica.isKinematic = true;
        bFollow = false;
        // Also cancels a pending resume, so the chase doesn't restart while off-screen.
        StopCoroutine("VolverASeguir");
    }
    void OnBecameVisible()
    {
        rbFisica.isKinematic = false;
        bFollow = true;
    }
    void OnCollisionStay2D(Collision2D col)
    {

        if (col.gameObject.name == "MeteoritoPlus" && !Robot.bRobotBig)
        {
            rbFisica.mass = 100.0f;
        }
        if (col.transform.tag == "PipeMove" && !Robot.bRobotBig)
        {
            rbFisica.mass = 300.0f;
        }
    }
    /// <summary>
    /// Restarting the coroutine means repeated calls measure the one-second pause from the latest
    /// call.
    /// </summary>
    void DejarDeSeguir()
    {
        bFollow = false;
        StopCoroutine("VolverASeguir");
        StartCoroutine("VolverASeguir");
    }
    /// <summary>
    /// Returns to fMass when leaving those contacts, again only while the robot isn't big.
    /// </summary>
    void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.name == "MeteoritoPlus" && !Robot.bRobotBig)
        {
            rbFisica.mass = fMass;
        }
        if (col.transform.tag == "PipeMove" && !Robot.bRobotBig)
        {
            rbFisica.mass = fMass;
        }
    }

    IEnumerator VolverASeguir()
    {
        yield return new WaitForSeconds(1.0f);
        bFollow = true;
    }
}
