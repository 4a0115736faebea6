/*
 * On each enable, turns toward the robot and launches with an impulse of size fVelocidad along the
 * boss-to-robot line. Leaving view puts it back at the boss, stops it and deactivates it.
 */
using UnityEngine;

public class MiniAlienAttack : MonoBehaviour {

    
    public Transform tRobot;
    public Transform tBoss;
    public float fVelocidad;

    // Use this for initialization
    void OnEnable () {
        Attack();
    }

    void Attack()
    {
        Vector3 dir = tRobot.position - transform.position;
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angle + 90, Vector3.forward);

        // The direction is measured from tBoss, not from this object. OnBecameInvisible moves the
        // object back there before it deactivates.
        Vector2 v2origen = tBoss.position;
        Vector2 v2destino = tRobot.position;
        Vector2 v2vectorDireccion = (v2destino - v2origen) * (fVelocidad / Vector2.Distance(v2origen, v2destino)); // Normalitza la longitud del vector
        GetComponent<Rigidbody2D>().AddForce(v2vectorDireccion, ForceMode2D.Impulse);
    }

    void OnBecameInvisible()
    {
        transform.position = tBoss.position;
        GetComponent<Rigidbody2D>().angularVelocity = 0;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        gameObject.SetActive(false);
    }
}
