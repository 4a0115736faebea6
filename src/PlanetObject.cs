/*
 * On click, it plays a sound and turns on PlanetZoom to move the camera toward this planet. After
 * the Fading fade on "_GameManager", it loads the scene named after this GameObject.
 */
using UnityEngine;
using System.Collections;

public class PlanetObject : MonoBehaviour {

    
    public void OnClick()
    {
        AudioManager.play("ButtonClac");
        StartCoroutine(LoadMainLevel("Planets"));
        GetComponent<PlanetZoom>().enabled = true;    
    }

    public IEnumerator LoadMainLevel(string name)
    {
        float FadeTime = GameObject.Find("_GameManager").GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(FadeTime);

        Application.LoadLevel(gameObject.name);
    }
}
