/*
 * Shows a tutorial overlay one second after the scene starts and dismisses it through OnClick.
 * StopTime centers this object on the camera's height and shows the button, text, tutorial and
 * panel. OnClick hides the panel, enables the Robot script, shows pause and stars, and deactivates
 * this object.
 */
using System.Collections;
using UnityEngine;

public class CanvasTutorial : MonoBehaviour {

	public GameObject goButton;
	public GameObject Text;
	public GameObject Tutorial;
	public Robot scriptRobot;
	public GameObject Panel;
	public GameObject goPause;
	public GameObject goStars;

	void Start()
	{
		goPause.SetActive (false);
		
		Screen.orientation=ScreenOrientation.Portrait;
		
		StartCoroutine(StopTime());
		
		
	}

	public void OnClick()
	{
		Screen.sleepTimeout=SleepTimeout.SystemSetting;

		Panel.SetActive (false);

		scriptRobot.enabled=true;

		goPause.SetActive (true);

		goStars.SetActive (true);
		
		this.gameObject.SetActive (false);
	}
	
	IEnumerator StopTime()
	{
		yield return new WaitForSeconds(1);
		
		Screen.orientation=ScreenOrientation.Portrait;
		
		transform.position = new Vector3(transform.position.x,Camera.main.transform.position.y,0);
		
		goButton.SetActive(true);
		
		Text.SetActive(true);
			
		Tutorial.SetActive(true);

		Panel.SetActive (true);
		
		
	}	
}
