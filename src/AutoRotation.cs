/*
 * Gives the object a random whole-degree Z rotation, 0 to 359, at start.
 */
using UnityEngine;

public class AutoRotation : MonoBehaviour {

    private void Start() {
        transform.eulerAngles = new Vector3(0, 0, Random.Range(0, 360));
    }
}
