/*
 * Changes the rigidbody's mass on robot power-up events: 50 on RobotBigPower and 2000 on
 * RobotDefaultPower. It subscribes in OnEnable and unsubscribes in OnDisable, so inactive objects
 * get no calls.
 */
using UnityEngine;

public class PipeMoveNotKinematic : MonoBehaviour {


    Rigidbody2D rbFisica;

	// Use this for initialization
    void OnEnable()
    {
        rbFisica = GetComponent<Rigidbody2D>();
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
        rbFisica.mass = 50.0f;
    }

    void isSmall()
    {
        rbFisica.mass = 2000.0f;
    }
}
