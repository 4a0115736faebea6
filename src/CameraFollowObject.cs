/*
 * Eases this object's Y in FixedUpdate toward the target plus desfase times the target's vertical
 * velocity, with no PlayArea limits. Only LevelComplete stops it.
 */
using UnityEngine;

public class CameraFollowObject : MonoBehaviour {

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
    
    }

    void OnDisable() {
       
        GameManager.LevelComplete -= StopCamera;
        
    }

    void StopCamera() {
        persigue = false;
    }

	void FixedUpdate () {
        if (persigue) {
            if (rbcameraTarget.velocity.y < 0) {
                // velocity.y keeps the SmoothDamp state; with desfase 0.1 and the target falling
                // at -10, the aim is 1 unit below the target.
                NextPosicionY = Mathf.SmoothDamp(thisTransform.position.y, tcameraTarget.position.y + desfase * rbcameraTarget.velocity.y, ref velocity.y, smoothTime);
            } else {
                NextPosicionY = Mathf.SmoothDamp(thisTransform.position.y, tcameraTarget.position.y + (desfase * rbcameraTarget.velocity.y), ref velocity.y , smoothTime);
            }

            thisTransform.position = new Vector3(thisTransform.position.x, NextPosicionY, thisTransform.position.z);
        }

	}
}
