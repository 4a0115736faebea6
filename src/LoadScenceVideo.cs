/*
 * Redirects to Video when the VideoInicio flag is 0, setting it to 1 first.
 */
using UnityEngine;

public class LoadScenceVideo : MonoBehaviour {

	void Awake(){
		if(PlayerPrefs.GetInt("VideoInicio", 0) == 0){
			PlayerPrefs.SetInt("VideoInicio",1);
			Application.LoadLevel("Video");
		}
	}

	void Start () {
		// Locks portrait orientation and resets the flag.
		Screen.orientation = ScreenOrientation.Portrait;
		PlayerPrefs.SetInt("VideoInicio",0);
	}
}
