/*
 * Handles scene changes, the back key, save reset, the store purchase and the pro pop-up.
 * Instancia is set in Start so the static LevelName can run coroutines. Every change goes through
 * ChangeLevel, which starts the Fading component on _GameManager and loads the scene after the
 * fade's duration. Back goes from Planets to Title and from any other scene to Planets.
 */
using UnityEngine;
using System.Collections;
using Soomla.Store;

public class LevelManager : MonoBehaviour {
    public static LevelManager Instancia;

    public GameObject goPopUp_Pro;

    void Start() {
        Instancia = this;
        Time.timeScale = 1.0f;
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (Application.loadedLevelName == "Planets") {
                GoToMainScreen();
            } else {
                GoToPlanetsScreen();
            }
        }
    }

    public static void LevelName(string lev) {
        if (GameObject.FindWithTag("SaveTheRobotsMenuSound") != null) {
            Destroy(GameObject.FindWithTag("SaveTheRobotsMenuSound"));
        }

        Instancia.StartCoroutine(ChangeLevel(lev));

    }

    public void DeleteData() {
        PlayerPrefs.DeleteAll();
        StartCoroutine(ChangeLevel(Application.loadedLevelName));
    }

    public void UnlockLevels() {
        // Sets the ND key, which LevelObject reads as the highest playable level number, to 12 in
        // world 04 and 22 elsewhere, then reloads.
        string SecondWorld = Application.loadedLevelName + "ND";
        PlayerPrefs.SetInt(Application.loadedLevelName + "TotalStars", 60);

        if (Application.loadedLevelName == "04") {
            PlayerPrefs.SetInt(SecondWorld, 12);
        } else {
            PlayerPrefs.SetInt(SecondWorld, 22);
        }

        Instancia.StartCoroutine(ChangeLevel(Application.loadedLevelName));
    }

    public void BuyElementPurchase() {
        StoreInventory.BuyItem("pro_version");
    }

    public void Open_PopUp() {
        goPopUp_Pro.SetActive(true);
    }

    public void Close_PopUp() {
        goPopUp_Pro.SetActive(false);
    }

    public void GoToMainScreen() {
        AudioManager.play("ButtonClac");
        StartCoroutine(ChangeLevel("Title"));
        StartCoroutine(AlejarCamara());
    }

    public void GoToMarket() {
        if (GoogleAnalyticsV3.instance) {
            GoogleAnalyticsV3.instance.LogEvent("Buttons", "Market", "From worlds", 0);
        }

        AudioManager.play("ButtonClac");
        // Keeps the first two characters of the scene name as the world; a shorter name throws.
        string world = Application.loadedLevelName.Substring(0, 2);
        PlayerPrefs.SetString("LastWorld", world);
        StartCoroutine(ChangeLevel("Market"));

    }

    public void GoToPlanetsScreen() {
        AudioManager.play("ButtonClac");
        StartCoroutine(ChangeLevel("Planets"));
        StartCoroutine(AlejarCamara());
    }

    public static IEnumerator ChangeLevel(string Level) {
        // Time.timeScale is reset first because WaitForSeconds uses scaled time and would never
        // end at 0 after a pause.
        Time.timeScale = 1.0f;

        float FadeTime = GameObject.Find("_GameManager").GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(FadeTime);
        Application.LoadLevel(Level);
    }

    IEnumerator AlejarCamara() {
        Camera cCamara = Camera.main;
        // Grows the orthographic size by 0.05 per step up to 8 while the fade runs.
        while (cCamara.orthographicSize < 8) {
            cCamara.orthographicSize += 0.05f;
            yield return new WaitForSeconds(0.01f);
        }
    }
}
