/*
 * Pulses a UI element's scale between 1 and fMaxScale on unscaled time, so it keeps moving while
 * Time.timeScale is 0.
 */
using UnityEngine;

public class ButtonAnimation : MonoBehaviour {
    private RectTransform rtTransform;
    public float fSpeed = 0.5f, fMaxScale = 1.2f;

    private void Start() {
        rtTransform = GetComponent<RectTransform>();
    }

    private void Update() {
        rtTransform.localScale += new Vector3(fSpeed, fSpeed, 0) * Time.unscaledDeltaTime;

        // Crossing either limit clamps the scale and flips the sign of fSpeed.
        if (rtTransform.localScale.y > fMaxScale) {
            rtTransform.localScale = new Vector3(fMaxScale, fMaxScale, 1);
            fSpeed *= -1;
        } else if (rtTransform.localScale.y < 1) {
            rtTransform.localScale = new Vector3(1, 1, 1);
            fSpeed *= -1;
        }
    }
}
