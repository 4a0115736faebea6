/*
 * In Awake, copies the saved music and sound settings into static switches. A missing key counts
 * as on, and any value other than 1 counts as off.
 */
using UnityEngine;

public class SoundCheck : MonoBehaviour 
{
	void Awake()
	{
		if(PlayerPrefs.GetInt("Music", 1) == 1)
		{
			MusicControl.MusicOn = true;
		}
		else
		{
			MusicControl.MusicOn = false;
		}

		if(PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			SoundControl.SoundOn = true;
		}
		else
		{
			SoundControl.SoundOn = false;
		}
	}
}
