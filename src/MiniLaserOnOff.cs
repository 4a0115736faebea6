/*
 * Blinks a beam between this object and tConnected. After fRetrasoOn seconds it toggles, then
 * stays on for fIntervaloOn and off for fIntervaloOff. Only while the beam is on does it linecast
 * against layer 9 and message a hit player, friend robot or shield.
 */
using UnityEngine;

public class MiniLaserOnOff : MonoBehaviour {

    public bool EncendidoInicio;
    public float fRetrasoOn;
    public float fIntervaloOn;
    public float fIntervaloOff;
    private LineRenderer line;
    private bool bLaserOn;
    public Transform tConnected;

    private float fTimeCounter;
    // Use this for initialization
    void Start()
    {
        line = gameObject.GetComponent<LineRenderer>();
        line.SetPosition(0, transform.position);
        line.SetPosition(1, tConnected.position);
        // EncendidoInicio sets the state for the initial delay. If it is true, the beam starts on
        // and first switches off after fRetrasoOn.
        fTimeCounter = Time.time + fRetrasoOn;
        if (EncendidoInicio)
        {
            bLaserOn = true;
            line.enabled = true;
        }
        else
        {
            bLaserOn = false;
            line.enabled = false;
        }
    }

    void FixedUpdate()
    {
        // This is checked in FixedUpdate, so each toggle lands on the first physics step at or
        // after its time.
        if (Time.time >= fTimeCounter)
        {
            if (bLaserOn)
            {
            
                fTimeCounter = Time.time + fIntervaloOff;
                line.enabled = false;
                bLaserOn = false;
            }
            else
            {
                fTimeCounter = Time.time + fIntervaloOn;
                bLaserOn = true;
                line.enabled = true;
            }
        }
        // This runs right after the toggle, so a beam that has just turned on can hit in the same
        // step.
        if (bLaserOn)
        {
            RaycastHit2D hit = Physics2D.Linecast(transform.position, tConnected.position, 1 << 9);
            if (hit.collider != null && hit.collider.tag == "Player")
            {
                hit.collider.gameObject.SendMessage("TocadoLaser");
            }
            else if (hit.collider != null && hit.collider.tag == "RobotFriend")
            {
                hit.collider.gameObject.SendMessage("TocadoLaser");
            }
            else if (hit.collider != null && hit.collider.tag == "RobotShield")
            {
                hit.collider.gameObject.SendMessage("DesactivarShield");

            }
            line.SetPosition(0, transform.position);
            line.SetPosition(1, tConnected.position);
        }
    }
}
