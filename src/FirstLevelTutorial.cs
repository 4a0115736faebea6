/*
 * Runs the first-level tutorial hints. Every physics step it pulses three hint transforms in size,
 * and each trigger entry hides tap prompts and moves this object from one arrow to the next.
 */
using UnityEngine;

public class FirstLevelTutorial : MonoBehaviour 
{
	public Transform goTap;
	public Transform goArrow;
	public Transform goArrow2;
	public Transform goTapIT;
	public GameObject tap1;
	public GameObject tap2;
	public GameObject tutorial1;
	float x;
	Transform tTransform;
	int index;

	void Start()
	{
		tTransform = transform;
		x = 0.01f;
		index = 2;
	}

	void FixedUpdate()
	{
		// Width grows twice as fast as height. The direction flips once goTap's x scale leaves
		// 0.9–1.1, so all three transforms follow goTap's cycle.
		goTap.localScale = goTap.localScale + new Vector3 (x*2f, x, 0f);
		goArrow.localScale = goArrow.localScale + new Vector3 (x*2f, x, 0f);
		goArrow2.localScale = goArrow2.localScale + new Vector3 (x*2f, x, 0f);

		if(goTap.localScale.x < 0.9 || goTap.localScale.x > 1.1)
		{
			x = x * (-1);
		}
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		// The tag tested is this object's own, not the one on the collider that entered.
		if (this.gameObject.tag == "Respawn") 
		{
			goArrow.gameObject.SetActive (false);
			goArrow2.gameObject.SetActive (true);
			// This object is moved just below the second arrow, skipping the first arrow step.
			tTransform.position = goArrow2.position + new Vector3(0f, -2f, 0f);
			tutorial1.SetActive(false);
			tap1.SetActive(false);
			tap2.SetActive(false);
			goTap.gameObject.SetActive(false);

		}

		if (this.gameObject.tag == "Puntos") 
		{
			// index runs 2, 1, 0, and each trigger advances one hint. After the third trigger
			// index is -1, which matches no case, so later triggers change nothing.
			switch(index)
			{
			case 2:
				tap2.SetActive(false);
				goTap.gameObject.SetActive(false);
				goArrow.gameObject.SetActive (true);
				tTransform.position = goArrow.position + new Vector3(1f, 1f, 0f);
				index--;
				break;
			case 1:
				goArrow.gameObject.SetActive (false);
				goArrow2.gameObject.SetActive (true);
				tTransform.position = goArrow2.position + new Vector3(0f, -2f, 0f);
				index--;
				break;
			case 0:
				goArrow2.gameObject.SetActive (false);
				index--;
				break;
			}
		}
	}
}
