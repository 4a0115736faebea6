/*
 * Gives a debris piece a sprite, random spin and drift, then fades it out and destroys it.
 */
using UnityEngine;
using System.Collections;

public class Debris : MonoBehaviour {

	private Color cColor;
	private SpriteRenderer spRender;

	public void Initiate (Vector2 velocity, Sprite spSprite) {

		spRender = GetComponent<SpriteRenderer>();
		spRender.sprite = spSprite;
		cColor = spRender.color;
		transform.eulerAngles = new Vector3(0, 0, Random.Range(0, 360));
		GetComponent<Rigidbody2D>().AddTorque(30f);
		// Reverses the given velocity and scales it to a tenth.
		GetComponent<Rigidbody2D>().velocity = velocity * -.1f;

		StartCoroutine(Disapear());
	}

	IEnumerator Disapear (){

		yield return new WaitForSeconds(1f);

		// Alpha drops 0.005 per step, so a starting alpha of 1 takes 200 steps to reach zero.
		while (cColor.a > 0f)
		{
			cColor.a -= .005f;
			spRender.color = cColor;
			yield return new WaitForSeconds(.005f);
		}

		yield return null;
		Destroy(gameObject);
	}
}
