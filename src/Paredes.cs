/*
 * Puts one wall transform 0.2 units in from the camera's right-edge x and the other at the negated
 * x, both at y -0.1.
 */
using UnityEngine;

public class Paredes : MonoBehaviour {

    public Transform tRightTransform;
    public Transform tLeftTransform;

	void Start ()
    {
        Vector3 TopRight = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        tLeftTransform.position = new Vector2(TopRight.x - 0.2f, -.1f);
        tRightTransform.position = new Vector2((TopRight.x - 0.2f) * -1f, -.1f);

    }
}
