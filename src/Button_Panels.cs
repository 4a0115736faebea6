/*
 * Slides UI panels up and down so at most one of this kind is open at a time. OnClick on a closed
 * panel tells every Button_Panels to close, then opens its own after 0.5 s. Closing panels disable
 * goEventSystem during their slide, and the opening panel re-enables it when it arrives. bActive
 * tracks whether goElements is shown and starts from its scene state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Button_Panels : MonoBehaviour {
    private bool bActive;
    public GameObject goElements, goBackPanel, goEventSystem;

    void Start() {
        bActive = goElements.activeInHierarchy;
    }

    public void ClosePanel() {
        if (bActive) {
            goEventSystem.SetActive(false);
            StartCoroutine(DownPanel());
        }
    }

    IEnumerator DownPanel() {
        // Moves 10 units per step until y reaches -340, the same start point UpPanel uses; the
        // scrollbar is reset so a reopened list starts at 0.
        while (goElements.GetComponent<RectTransform>().anchoredPosition.y > -340) {
            goElements.GetComponent<RectTransform>().anchoredPosition -= new Vector2(0, 10);
            yield return new WaitForSeconds(0.01f);
        }

        if (goElements.GetComponentInChildren<Scrollbar>() != null) {
            goElements.GetComponentInChildren<Scrollbar>().value = 0;
        }

        goElements.SetActive(false);
        goBackPanel.SetActive(false);
        bActive = false;
        goEventSystem.SetActive(true);
        yield return null;
    }

    IEnumerator UpPanel() {
        yield return new WaitForSeconds(0.5f);
        goElements.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -340);
        goElements.SetActive(true);
        goBackPanel.SetActive(true);
        bActive = true;
        // Starting at -340 and rising by 10, the loop stops at y 0.
        while (goElements.GetComponent<RectTransform>().anchoredPosition.y < -2) {
            goElements.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 10);
            yield return new WaitForSeconds(0.01f);
        }
        goEventSystem.SetActive(true);
        yield return null;
    }

    public void OnClick() {
        if (!bActive) {
            AudioManager.play("ButtonClac");
            Button_Panels[] bPanel = FindObjectsOfType<Button_Panels>();
            foreach (Button_Panels p in bPanel) {
                p.ClosePanel();

            }
            StartCoroutine(UpPanel());
        }
    }
}
