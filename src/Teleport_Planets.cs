/*
 * Shrinks a UI element by 0.02 per physics step in x and y and snaps it back to full scale once x
 * reaches zero, so the shrink repeats.
 */
using UnityEngine;

public class Teleport_Planets : MonoBehaviour 
{
	RectTransform rtTransform;
	public Vector3 v3Scale;
	Vector3 v3ScaleMenos;
	
	void Start()
	{
		rtTransform = GetComponent<RectTransform> ();
		v3ScaleMenos = new Vector3 (0.02f, 0.02f, 0f);
	}
	
	void FixedUpdate()
	{
		v3Scale = v3Scale - v3ScaleMenos;
		rtTransform.localScale = v3Scale;

		if(v3Scale.x <= 0)
		{
			v3Scale = new Vector3(1f, 1f, 1f);
		}
	}
}
