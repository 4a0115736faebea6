using UnityEngine;

public class Background_Resize : MonoBehaviour 
{
	void Start ()
	{
		// iPhone y iPad mini
		if (1/Camera.main.aspect < 1.48)
		{
			// Screens with a height/width ratio under 1.48, e.g. 1.33 for 4:3, get a 1.2x scale.
			transform.localScale = new Vector3 (1.2f, 1.2f, 1);
		}

	}
}
