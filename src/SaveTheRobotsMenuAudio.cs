/*
 * Awake stores the AudioSource, clip and instance in statics so the static play can reach them.
 * play relies on Awake having run. With sound on, it plays the clip and destroys the object after
 * the clip's length unless the loaded level is Title; with sound off, it destroys the object at
 * once.
 */
using UnityEngine;
using System.Collections;

public class SaveTheRobotsMenuAudio : MonoBehaviour{

	private static AudioSource Sonidos;
	public AudioClip Sonido;
	private static AudioClip aclip;

	private static SaveTheRobotsMenuAudio instance;

	void Awake()
	{
		Sonidos = GetComponent<AudioSource>();
		instance = this;

		aclip = Sonido;
	}

	public static void play()
	{	
		if(SoundControl.SoundOn)
		{
			Sonidos.clip = aclip;	
			Sonidos.Play();				
			instance.StartCoroutine(Destruir());
		}
		else
		{
			Destroy(instance.gameObject);
		}
	}

	private static IEnumerator Destruir () {

		yield return new WaitForSeconds(aclip.length);

		if(Application.loadedLevelName != "Title")
		{
			Destroy(instance.gameObject);
		}

	}

}
