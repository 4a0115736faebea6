/*
 * Sends a player or friend robot that enters this trigger to the connected teleporter's position;
 * the receiver's own Teleport cooldown keeps the arrival trigger from sending it back.
 */
using UnityEngine;

public class TeleportControl : MonoBehaviour
{
    public Transform tConnectedTeleport;

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player" || coll.tag == "RobotFriend")
        {
            coll.SendMessage("Teleport", tConnectedTeleport.position);
        }
    }
}
