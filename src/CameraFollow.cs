/*
 * Eases the camera's Y in FixedUpdate toward the target plus a lead of desfase times the target's
 * vertical velocity. LevelComplete and GameOver set persigue false, which freezes the camera until
 * Start runs again.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

    public Transform tcameraTarget;
    public Rigidbody2D rbcameraTarget;
    public float desfase, smoothTime = .1f;
    private Vector2 velocity;


    private Transform thisTransform;
    private float NextPosicionY;
    private bool persigue;

    void Start() {
        persigue = true;
        thisTransform = transform;
      
    }

    void OnEnable() {
        GameManager.LevelComplete += StopCamera;
        GameManager.GameOver += StopCamera;
    }

    void OnDisable() {

        GameManager.LevelComplete -= StopCamera;
        GameManager.GameOver -= StopCamera;
    }

    void StopCamera() {
        persigue = false;
    }

	void FixedUpdate () {
        if (persigue) {
            if (rbcameraTarget.velocity.y < 0) {
                // velocity.y holds the SmoothDamp state between calls; only Y of that vector is
                // used.
                NextPosicionY = Mathf.SmoothDamp(thisTransform.position.y, tcameraTarget.position.y + desfase * rbcameraTarget.velocity.y, ref velocity.y, smoothTime);
            } else {
                NextPosicionY = Mathf.SmoothDamp(thisTransform.position.y, tcameraTarget.position.y + (desfase * rbcameraTarget.velocity.y), ref velocity.y , smoothTime);
            }

            // A Y within 5.4 of PlayArea.Top or Bottom is skipped rather than clamped, so the
            // camera holds its last Y there.
            if (NextPosicionY > PlayArea.Bottom + 5.4f && NextPosicionY < PlayArea.Top -5.4f) {
                thisTransform.position = new Vector3(thisTransform.position.x, NextPosicionY, thisTransform.position.z);
            }
        }

	}
}
