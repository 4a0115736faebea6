/*
 * Works as the music on/off button. The "Music" PlayerPrefs key, 1 by default, holds the saved
 * state, and the static MusicOn mirrors it. MusicManager.play and MusicMenu.play check MusicOn
 * before playing. The "Title" scene uses MusicMenu, and every other scene uses MusicManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicControl : MonoBehaviour {

    public Sprite spOn;
    public Sprite spOff;

    public Image spSprite;

    public static bool MusicOn;

    void OnEnable()
    {
        if (PlayerPrefs.GetInt("Music", 1) == 1)
        {
            spSprite.sprite = spOn;
            MusicOn = true;
        }
        else
        {
            spSprite.sprite = spOff;
            MusicOn = false;
        }
    }

    public void OnClick()
    {
        // Toggles from the saved value instead of MusicOn, so the button always flips the stored
        // state.
        if (PlayerPrefs.GetInt("Music", 1) == 1)
        {
            spSprite.sprite = spOff;
            MusicOn = false;

            if (Application.loadedLevelName == "Title")
            {
                MusicMenu.Stop();
            }
            else
            {
                MusicManager.Stop();
            }

            PlayerPrefs.SetInt("Music", 0);

            AudioManager.play("ButtonClac");
        }
        else
        {
            // MusicOn must be set before play runs, because play does nothing while the flag is
            // false.
            MusicOn = true;
            spSprite.sprite = spOn;

            if (Application.loadedLevelName == "Title")
            {
                MusicMenu.play();
            }
            else
            {
                MusicManager.play();
            }

            PlayerPrefs.SetInt("Music", 1);
            AudioManager.play("ButtonClac");
        }
    }
}
