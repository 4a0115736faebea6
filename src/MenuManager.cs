/*
 * Handles the title screen buttons: start the game, open the market or credits, open outside
 * pages, and quit. Escape shows the quit panel and hides goPlay, and PopUpNo reverses this. Scene
 * changes fade through the Fading component on "_GameManager" before the load. Awake sets "Deaths"
 * back to 0 each time this scene loads.
 */
using UnityEngine;
using System.Collections;

public class MenuManager : MonoBehaviour {

    public GameObject goPanel;
    public GameObject goPlay;

	
	public void PlayButton()
    {
        SaveTheRobotsMenuAudio.play();
        StartCoroutine(ChangeLevel("Planets"));
    }

    public void MarketButton()
    {
		if ( GoogleAnalyticsV3.instance != null ) { GoogleAnalyticsV3.instance.LogEvent("Buttons", "Market", "From title", 0);}

        // Saves the title as the return target, so the market's GoBack comes back here.
        PlayerPrefs.SetString("LastWorld", "Title");

        AudioManager.play("ButtonClac");
        StartCoroutine(ChangeLevel("Market"));
    }

    IEnumerator ChangeLevel(string Level)
    {
        float FadeTime = GameObject.Find("_GameManager").GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(FadeTime);
        Application.LoadLevel(Level);
    }

    

    void Awake()
    {
        PlayerPrefs.SetInt("Deaths", 0);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitPopUp();
        }


    }

    void ExitPopUp()
    {
        AudioManager.play("ButtonClac");
        goPanel.SetActive(true);
        goPlay.SetActive(false);
    }

    public void Credits()
    {
        AudioManager.play("ButtonClac");
        Application.LoadLevel("Credits");
    }

    public void OpenURLMeldevia()
    {
        AudioManager.play("ButtonClac");
        Application.OpenURL("http://www.samplestudio.example/");
    }

    public void OpenURLTwitter()
    {
        AudioManager.play("ButtonClac");
        Application.OpenURL("https://twitter.com/samplestudio");
    }

    public void OpenURLFacebook()
    {
        AudioManager.play("ButtonClac");
        Application.OpenURL("https://www.facebook.com/samplestudio");
    }

    public void PopUpYes()
    {
        Application.Quit();
    }

    public void PopUpNo()
    {
        AudioManager.play("ButtonClac");
        goPanel.SetActive(false);
        goPlay.SetActive(true);
    }
}
