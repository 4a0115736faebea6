/*
 * Widens the camera's view on tall screens.
 */
using UnityEngine;

public class Fix_Horizontal : MonoBehaviour
{

	void Start() {
		float numhor = 16f / 9f;
	
		Camera camera = GetComponent<Camera> ();

		if (1.0f / camera.aspect > 1.48f) {
			// Portrait 9:16 gives aspect 0.5625, so fieldOfView becomes 20 × 1.778 / 0.5625 ≈
			// 63.2.
			camera.fieldOfView = 20 * numhor / ( (float) camera.pixelWidth / (float) camera.pixelHeight);
		}
	}
}
