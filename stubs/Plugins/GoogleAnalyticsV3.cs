// Stand-in for the Google Analytics plug-in: prints each hit instead of sending it.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	void Awake()
	{
		instance = this;
	}

	public void LogEvent(string category, string action, string label, long value)
	{
		Host.Print("[analytics] event " + category + "/" + action + "/" + label + " " + value);
	}

	public void LogScreen(string title)
	{
		Host.Print("[analytics] screen " + title);
	}
}
