/*
 * Slowly pulses two arrow hints in size each physics step. On any trigger entry it hides the first
 * arrow and shows the second.
 */
using UnityEngine;

public class Level_2_Tutorial : MonoBehaviour 
{
	public Transform goArrow;
	public Transform goArrow2;
	float x;

	void Start()
	{
		x = 0.003f;
	}

	void FixedUpdate()
	{
		goArrow.localScale = goArrow.localScale + new Vector3 (x * 2f, x, 0f);
		goArrow2.localScale = goArrow2.localScale + new Vector3 (x * 2f, x, 0f);
		
		// Only goArrow's x scale decides when both arrows switch between growing and shrinking.
		if(goArrow.localScale.x < 0.9 || goArrow.localScale.x > 1.1)
		{
			x = x * (-1);
		}
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		goArrow.gameObject.SetActive (false);
		goArrow2.gameObject.SetActive (true);
	}
}
