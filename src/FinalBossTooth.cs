/*
 * Saves the tooth's pose on each enable. Once the tooth has been released to physics and leaves
 * the screen, it restores that pose, stops the body and deactivates it.
 */
using UnityEngine;

public class FinalBossTooth : MonoBehaviour {

    Vector3 v3Pos;
    Vector3 v3ang;

    void OnEnable()
    {
        v3Pos = transform.position;
        v3ang = transform.eulerAngles;
    }
    void OnBecameInvisible()
    {
        if (!GetComponent<Rigidbody2D>().isKinematic)
        {
            transform.position = v3Pos;
            GetComponent<Rigidbody2D>().angularVelocity = 0;
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            transform.eulerAngles = v3ang;
            gameObject.SetActive(false);
        }
    }
}
