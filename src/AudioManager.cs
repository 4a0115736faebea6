/*
 * Static calls play clips through one AudioSource captured in Awake. A clip is given directly or
 * loaded by name from Resources/Audio, and nothing plays while SoundControl.SoundOn is false.
 */
using UnityEngine;


public class AudioManager : MonoBehaviour
{
	public static	AudioSource Sonidos;
					
	void Awake () 
	{
		Sonidos = GetComponent <AudioSource>(); // Accede al recurso
	}
	
	
	
	
	public	static void play(AudioClip clip)
	{
		if (SoundControl.SoundOn == true)
		{
			
			if (Sonidos != null)
			{	
				Sonidos.clip = clip;
				Sonidos.Play();
			}
		}
	}
	
	// Parar audio efecto die
	public static void Stop (AudioClip clip)
	{
		// Ignores its argument and stops whatever this source is playing.
		Sonidos.Stop();
	}
	
	
	public static void play(string name)
	{
		AudioClip clip = (AudioClip)Resources.Load("Audio/"+name, typeof(AudioClip));
		if (clip != null)
			play(clip);
		else Debug.Log("Could not find music \""+name+"\" in Resources folder.");
	}

}
