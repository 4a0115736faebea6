/*
 * Reports each loaded scene to Google Analytics as a screen view, and logs a quit event labelled
 * with the current scene. Both happen only when an analytics instance exists.
 */
using UnityEngine;

public class TrackAnalytics : MonoBehaviour 
{
	void OnLevelWasLoaded(int level) 
	{
		if (GoogleAnalyticsV3.instance)
		{
			GoogleAnalyticsV3.instance.LogScreen(Application.loadedLevelName);
		}
	}

	void OnApplicationQuit()
	{
		if (GoogleAnalyticsV3.instance)
		{
			GoogleAnalyticsV3.instance.LogEvent("Stats", "QuitApp", Application.loadedLevelName, 0);
		}
	}
}
