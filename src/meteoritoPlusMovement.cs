/*
 * Moves a meteor back and forth along a fixed direction during play, reversing on a counter. The
 * robot's power events set its mass. A hit from the player while the mass is 50, which is the
 * big-robot mass, stops its movement until the object is enabled again.
 */
using UnityEngine;

public class meteoritoPlusMovement : MonoBehaviour {

    private Rigidbody2D rbFisica;
    private Vector2 v2Direccion;
    public float fDirecciony, fDireccionx, fTiempoGiro;
    private float i;
    private bool CrashBigPlayer;

    void OnEnable()
    {
        CrashBigPlayer = false;
        rbFisica = GetComponent<Rigidbody2D>();

        RobotPowerUps.RobotBigPower += isBig;
        RobotPowerUps.RobotDefaultPower += isSmall;
        v2Direccion = new Vector2(fDireccionx, fDirecciony);
        i = fTiempoGiro;
    }

    void OnDisable()
    {
        RobotPowerUps.RobotBigPower -= isBig;
        RobotPowerUps.RobotDefaultPower -= isSmall;
    }

    void isBig()
    {
        rbFisica.mass = 50;
    }

    void isSmall()
    {
        rbFisica.mass = 2000;
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        // Checking mass 50 is how this script tells that the robot was big at the time of the hit.
        if (col.gameObject.tag == "Player" && rbFisica.mass == 50)
        {
            CrashBigPlayer = true;
        }
    }

    void FixedUpdate()
    {
        if (GameManager.bGame && !CrashBigPlayer)
        {
            rbFisica.MovePosition(rbFisica.position + v2Direccion * Time.deltaTime);
            // The counter drops by 0.01 on every physics step, not by elapsed time. With
            // fTiempoGiro 1 the direction flips every 100 steps, which is 2 s at a 0.02 s fixed
            // step.
            i -= 0.01f;
            if (i <= 0f)
            {
                i = fTiempoGiro;
                v2Direccion *= -1;
            }
        }
    }
}
