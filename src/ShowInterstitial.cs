/*
 * Reads a saved counter, logs it, and resets it to 0 once it reaches 2.
 */
using UnityEngine;

public class ShowInterstitial : MonoBehaviour 
{
	int iLevelCompleteSeguidos;

	void Start()
	{
		iLevelCompleteSeguidos = PlayerPrefs.GetInt ("Show Interstitial", 0);
		print (iLevelCompleteSeguidos);
		if(iLevelCompleteSeguidos >= 2)
		{
			PlayerPrefs.SetInt ("Show Interstitial", 0);
			print("Enseñamos el Banner Interstitial");
		}
	}
}
