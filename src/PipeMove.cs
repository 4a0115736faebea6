/*
 * Lets a kinematic pipe be knocked about for a short time. A hit from a MeteoritoFollow or
 * PipeMove object, or from the Player while RobotPowerUps.bBig is set, makes the body dynamic for
 * 0.5 seconds. While the pipe is enabled it follows the robot's power-up events, setting its mass
 * to 50 when the robot turns big and to 2000 on the default power.
 */
using UnityEngine;
using System.Collections;

public class PipeMove : MonoBehaviour
{
    Rigidbody2D rbFisica;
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
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.transform.tag == "MeteoritoFollow" || col.transform.tag == "PipeMove")
        {
            GetComponent<Rigidbody2D>().isKinematic = false;
            // Restarting the timer means repeated hits keep the pipe dynamic until 0.5 seconds
            // after the last hit.
            StopCoroutine("VolverAKinematic");
            StartCoroutine("VolverAKinematic");
        }
        else if (col.transform.tag == "Player" && RobotPowerUps.bBig)
        {
            GetComponent<Rigidbody2D>().isKinematic = false;
            StopCoroutine("VolverAKinematic");
            StartCoroutine("VolverAKinematic");
        }
    }

    IEnumerator VolverAKinematic() {
            yield return new WaitForSeconds(0.5f);
            GetComponent<Rigidbody2D>().isKinematic = true;
    }
    void isBig()
    {
        rbFisica.mass = 50;
    }
    void isSmall()
    {
        rbFisica.mass = 2000;
    }
}
