/*
 * Shows and toggles the saved sound setting, where key Sound holds 1 for on, the default, and 0
 * for off. OnEnable syncs the icon and the static SoundOn from it, and OnClick flips all three and
 * plays the click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SoundControl : MonoBehaviour {
    public Sprite spOn, spOff;
    public Image spSprite;
    public static bool SoundOn;

    private void OnEnable() {
        if (PlayerPrefs.GetInt("Sound", 1) == 1) {
            spSprite.sprite = spOn;
            SoundOn = true;
        } else {
            spSprite.sprite = spOff;
            SoundOn = false;
        }
    }

    public void OnClick() {
        if (PlayerPrefs.GetInt("Sound", 1) == 1) {
            spSprite.sprite = spOff;
            SoundOn = false;
            PlayerPrefs.SetInt("Sound", 0);
            AudioManager.play("ButtonClac");
        } else {
            spSprite.sprite = spOn;
            SoundOn = true;
            PlayerPrefs.SetInt("Sound", 1);
            AudioManager.play("ButtonClac");
        }
    }
}
