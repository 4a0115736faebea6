/*
 * Places the border objects from the PlayArea bounds. Top and bottom go at their y values, and the
 * left and right walls sit 0.2 units outside the side edges at the vertical midpoint. Their
 * colliders are 0.3 wide and span the full height.
 */
using UnityEngine;

public class PositionBordes : MonoBehaviour {

    public Transform goTop;
    public Transform goBottom;
    public Transform goLeft;
    public Transform goRight;

    public BoxCollider2D bxLeft;
    public BoxCollider2D bxRight;

	// Use this for initialization
	void Start () {

        goTop.position = new Vector3(0, PlayArea.Top, 0);
        goBottom.position = new Vector3(0, PlayArea.Bottom, 0);

        float fDistanciaVertical = Vector2.Distance(goTop.position, goBottom.position);

        // For example, Top 5 and Bottom -5 give a distance of 10 and a midpoint y of 0.
        float yHalf = PlayArea.Top - (fDistanciaVertical / 2);

        goRight.position = new Vector3(PlayArea.Right + 0.2f, yHalf, 0);
        goLeft.position = new Vector3(PlayArea.Left -  0.2f, yHalf, 0);

        bxLeft.size = new Vector2(0.3f, fDistanciaVertical);
        bxRight.size = new Vector2(0.3f, fDistanciaVertical);
	}

	
}
