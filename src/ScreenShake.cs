/*
 * After Shake, jitters this transform's x every 0.01 seconds for 0.2 seconds, then sets x to 0 and
 * z to -10 while keeping y.
 */
using UnityEngine;

public class ScreenShake : MonoBehaviour {


    private float shakeAmt; // the amount to shake this frame.
    Transform tTransform;

    public static ScreenShake Instance;


    void Awake() {

        shakeAmt = 0.04f;

        Instance = this;

        tTransform = transform;

    }
    public void Shake()
    {
        InvokeRepeating("CameraShake", 0f, .01f);
        Invoke("StopShaking", 0.2f);
    }

    void CameraShake()
    {
        // Random.value in 0..1 maps to an offset of -0.04..0.04; a value of 0.75 gives +0.02.
        // Offsets add up from step to step.
        float quakeAmt = Random.value * shakeAmt * 2 - shakeAmt;
        Vector3 v3Posicion = tTransform.position;
        v3Posicion.x += quakeAmt;
        tTransform.position = v3Posicion;
    }

    void StopShaking()
    {
        CancelInvoke("CameraShake");
        tTransform.position = new Vector3(0,tTransform.position.y,-10);
    }

}
