/*
 * Plays the title music from a single object. If another object tagged "MenuMusic" exists, this
 * one destroys itself; otherwise it takes its AudioSource and plays "Menu". The static play and
 * Stop methods work like MusicManager's, but no clip stops itself.
 */
using UnityEngine;

public class MusicMenu : MonoBehaviour {

    public static AudioSource Sonidos;

	// Use this for initialization
	void Start () {

        // FindWithTag can return this same object, so the check compares the result against
        // gameObject.
        if (GameObject.FindWithTag("MenuMusic") != null && GameObject.FindWithTag("MenuMusic") != gameObject)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            Sonidos = GetComponent<AudioSource>();
            play("Menu");
        }
	}

    //Sonido simple
    public static void play()
    {
        if (MusicControl.MusicOn == true)
        {
            Sonidos.Play();
        }
    }

    public static void Stop()
    {
        Sonidos.Stop();
    }

    //Con String FindThis 
    public static void play(string name)
    {
        AudioClip clip = (AudioClip)Resources.Load("Audio/Music/" +  name, typeof(AudioClip));

        if (clip != null)
        {
            Sonidos.clip = clip;
            play();
        }
        else
        {
            Debug.Log("Could not find music \"" + name + "\" in Resources folder.");
        }
    }
}
