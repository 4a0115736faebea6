/*
 * Plays level music through one AudioSource kept in the static Sonidos, so the static methods act
 * on the most recently started instance. Start loads the named clip from "Audio/Music/" in
 * Resources and plays it. The "GameOver" and "LevelComplete" clips stop themselves after one play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MusicManager : MonoBehaviour {

    public static AudioSource Sonidos;

    public string MusicaInicial;

    public static MusicManager instancia;

    // Use this for initialization
    void Start()
    {
        instancia = this;

        Sonidos = GetComponent<AudioSource>();

        // The integer Random.Range leaves out its maximum, so it returns 0 or 1, and "Level1"
        // becomes "Level2" half the time.
        if (MusicaInicial == "Level1" && Random.Range(0,2) == 1)
        {
            MusicaInicial = "Level2";
        }

        play(MusicaInicial);
    }

    //Sonido simple
    public static void play()
    {
        // Follows the music toggle; Stop does not check it.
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

            if (name == "GameOver" || name == "LevelComplete")
            {
                // The coroutine runs on instancia because a static method cannot start coroutines
                // itself.
                instancia.StartCoroutine(MusicManager.StopFinish(clip.length));
            }
        }
        else
        {
            Debug.Log("Could not find music \"" + name + "\" in Resources folder.");
        }
    }


    public static IEnumerator StopFinish(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);

        Stop();
    }
}
