/*
 * Keeps the CircleCollider2D off while the renderer is off-screen and turns it back on 0.5 seconds
 * after it becomes visible.
 */
using UnityEngine;
using System.Collections;

public class DisableColliderInvisible : MonoBehaviour {

    void OnBecameInvisible()
    {
        // Cancels a pending re-enable left over from a brief reappearance.
        StopCoroutine("VolverAActivar");
        GetComponent<CircleCollider2D>().enabled = false;
    }

    void OnBecameVisible()
    {
        StartCoroutine("VolverAActivar");
    }

    IEnumerator VolverAActivar()
    {
        yield return new WaitForSeconds(0.5f);
        GetComponent<CircleCollider2D>().enabled = true;
    }
}
