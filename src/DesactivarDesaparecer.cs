/*
 * Destroys the object once no camera renders it and it lies outside the PlayArea bounds; unseen
 * objects still inside are kept.
 */
using UnityEngine;

public class DesactivarDesaparecer : MonoBehaviour {
    private Transform tTransform;

    void Start() {
        tTransform = transform;
    }

    void OnBecameInvisible() {
        if (tTransform.position.y > PlayArea.Top || tTransform.position.y < PlayArea.Bottom || tTransform.position.x > PlayArea.Right || tTransform.position.x < PlayArea.Left) {
            Destroy(gameObject);

        }
    }
}
