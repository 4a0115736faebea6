/*
 * Credits button handler that plays the click sound, then loads the Title scene.
 */
using UnityEngine;

public class CreditsManager : MonoBehaviour {

	public void GoToTitle(){
		AudioManager.play("ButtonClac");
		Application.LoadLevel("Title");
	}

}
