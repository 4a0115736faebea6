/*
 * On enable, spawns the game-over effect at the camera centre at Z 0, hides the coin counter and
 * shows the level-list and restart buttons after 0.5 s. Disabling hides those buttons. Each enable
 * spawns another copy of the effect.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour {
    public GameObject goListLevel, goRestartLevel, goGameOverCy, goCoins;

    private void OnEnable() {
        Instantiate(goGameOverCy, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity);
        goCoins.SetActive(false);
        StartCoroutine(Delay());
    }

    IEnumerator Delay() {
        yield return new WaitForSeconds(0.5f);
        ActivarBotones();
    }

    void ActivarBotones() {
        goListLevel.SetActive(true);
        goRestartLevel.SetActive(true);
    }

    void OnDisable() {
        goListLevel.SetActive(false);
        goRestartLevel.SetActive(false);
    }
}
