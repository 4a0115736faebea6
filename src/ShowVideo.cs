/*
 * Forces landscape-left orientation and keeps the screen awake. It plays the trailer fullscreen,
 * which input can cancel, then loads scene "0101" after a 0.2 second wait.
 */
using UnityEngine;
using System.Collections;

public class ShowVideo : MonoBehaviour 
{
	void Awake()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Start () 
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Handheld.PlayFullScreenMovie("Save_The_Robots_Trailer.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);
		StartCoroutine (WaitToLevel ());
	}

	IEnumerator WaitToLevel()
	{
		yield return new WaitForSeconds (0.2f);
		Application.LoadLevel ("0101");
	}
}
