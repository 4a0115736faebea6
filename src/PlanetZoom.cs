/*
 * Each physics step shrinks the camera's orthographic size by 0.1 and moves the camera up to 0.25
 * units toward this object.
 */
using UnityEngine;

public class PlanetZoom : MonoBehaviour {

    public Camera cCamara;

    float fSpeed = 0.1f;

    void FixedUpdate()
    {
        cCamara.orthographicSize = cCamara.orthographicSize - fSpeed;
        cCamara.transform.position = Vector3.MoveTowards(cCamara.transform.position, transform.position, 0.25f);
    }
}
