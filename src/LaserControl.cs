/*
 * Each frame, draws a beam from this object to tConnected and linecasts along it against layer 9
 * only. It sends a message to the first collider hit if that collider is the player, a friend
 * robot or a robot shield.
 */
using UnityEngine;

public class LaserControl : MonoBehaviour {

    private LineRenderer line;
    public Transform tConnected;

    // Use this for initialization
    void Start () {
        line = gameObject.GetComponent<LineRenderer>();
        line.sortingLayerName = "Alien";
        line.SetPosition(0, transform.position);
        line.SetPosition(1, tConnected.position);
    }

    // Update is called once per frame
    void Update ()
    {
        // Only the nearest hit counts, so a shield lying before the player takes that frame's hit
        // and the player gets no message.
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
        // The endpoints are refreshed every frame so that moving ends keep the drawn beam aligned.
        line.SetPosition(0, transform.position);
        line.SetPosition(1, tConnected.position);
    }
}
