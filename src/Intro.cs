/*
 * Holds the intro for one second, fades out, then loads Title.
 */
using UnityEngine;
using System.Collections;

public class Intro : MonoBehaviour {

	void Start () {
		StartCoroutine(skip_intro());
	}

	//--------------------------------------
	IEnumerator skip_intro(){
		yield return new WaitForSeconds(1);
		// BeginFade returns the fade duration, so the scene loads after the fade finishes.
		float FadeTime = GameObject.Find("_GameManager").GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(FadeTime);
		Application.LoadLevel("Title");
	}

}
