/*
 * Shows the robot's shield on enable and removes it when asked. The removal grows and fades the
 * shield, then starts the robot's sprite blink and deactivates it. OnEnable resets scale, colour
 * and collider, so the same object can be shown again.
 */
using UnityEngine;
using System.Collections;

public class RobotShield : MonoBehaviour
{
    public static RobotShield instancia;
    private bool bActivado;

    /// <summary>
    /// Registers itself as the static instance and marks the robot protected each time it is shown.
    /// </summary>
    private void OnEnable()
    {
        instancia = this;
        AudioPickUps.play("Shield");
        RobotPowerUps.bProtected = true;
        bActivado = true;
        GetComponent<BoxCollider2D>().enabled = true;
        GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        transform.localScale = new Vector3(1f, 1f, 1f);
    }

    public void DesactivarShield()
    {
        // The guard makes repeated calls during the fade do nothing. The collider is switched off
        // at once, so the shield stops blocking before it disappears.
        if (bActivado)
        {
            bActivado = false;
            ScreenShake.Instance.Shake();
            AudioPickUps.play("ShieldFinish");
            GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine(BorrarShield());
        }
    }

    private IEnumerator BorrarShield()
    {
        float i = 1f;
        float j = 1f;
        // Alpha drops by 0.08 while scale grows by 0.08, about 13 steps, ending near scale 2.
        while (i > 0f)
        {
            i -= 0.08f;
            j += 0.08f;
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, i);
            transform.localScale = new Vector3(j, j, j);
            yield return new WaitForSeconds(0.01f);
        }
        Robot.Instancia.ParpadeoSprite();
        gameObject.SetActive(false);
    }
}
