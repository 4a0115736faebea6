/*
 * Sets up one level button in a world scene, whose object name is the level number. The star
 * sprite comes from the count saved under world plus button name. The level is locked when the
 * world's ND value, default 1, is below that number. Click loads the scene named world plus
 * number, so world 04 and button 12 load 0412.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelObject : MonoBehaviour {
    public Sprite NoStars, OneStar, TwoStars, ThreeStars;
    public Sprite LevelLocked;
    public bool isBoss;

    private string sWorld;

    private void OnEnable() {
        sWorld = Application.loadedLevelName;

        // A count outside 0 to 3 leaves the sprite as it is.
        switch (PlayerPrefs.GetInt(sWorld + gameObject.name, 0)) {
            case 0:
                gameObject.GetComponent<Image>().sprite = NoStars;
                break;
            case 1:
                gameObject.GetComponent<Image>().sprite = OneStar;
                break;
            case 2:
                gameObject.GetComponent<Image>().sprite = TwoStars;
                break;
            case 3:
                gameObject.GetComponent<Image>().sprite = ThreeStars;
                break;
        }


        gameObject.GetComponentInChildren<Text>().text = gameObject.name;

        if (isBoss) {
            gameObject.GetComponentInChildren<Text>().text = "FINAL BOSS";
            gameObject.GetComponentInChildren<Text>().color = new Color(1, 1, 1, 1);
        }

        gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 1);

        // int.Parse needs a numeric object name; a non-numeric name throws.
        if (PlayerPrefs.GetInt(sWorld + "ND", 1) < int.Parse(gameObject.name)) {
            gameObject.GetComponent<Image>().sprite = LevelLocked;
            gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 0.65f);
            gameObject.GetComponentInChildren<Text>().text = string.Empty;

            if (isBoss) {
                gameObject.GetComponentInChildren<Text>().text = "FINAL BOSS";
                gameObject.GetComponentInChildren<Text>().color = new Color(0, 0, 0, 0.3f);
            }
        }
    }

    public void Click() {
        // Repeats the unlock check so that a locked button does nothing.
        if (PlayerPrefs.GetInt(sWorld + "ND", 1) >= int.Parse(gameObject.name)) {
            AudioManager.play("ButtonClac");
            Destroy(GameObject.FindWithTag("MenuMusic"));
            LevelManager.LevelName(sWorld + gameObject.name);
        }
    }
}
