/*
 * Counts down the time left for each star and greys one out when its countdown passes zero. It
 * starts at 3 stars with time from GameManager.instancia.iTiempoStars[3], and each lost star
 * lowers GameManager.iStars and loads the next lower entry, so that array needs at least 4
 * entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeStars : MonoBehaviour {
    public Image imgUn, imgDos, imgTres;
    public Sprite sprGris;

    private int index;
    public Text tTiempo;

    private int iTiempo;
    private float fIntervaloTiempo;

    private void Start() {
        index = 3;
        GameManager.iStars = 3;

        fIntervaloTiempo = Time.time + 1;
        iTiempo = GameManager.instancia.iTiempoStars[index];
        tTiempo.text = iTiempo.ToString();
    }

    private void Update() {
        if (GameManager.bGame && Time.time > fIntervaloTiempo && index != 0) {
            // Adding one second rather than resetting from Time.time keeps ticks on whole seconds
            // and lets late frames catch up.
            fIntervaloTiempo++;

            // The star is lost on the tick after 0 is shown, and the new time is then decremented
            // at once, so an iTiempoStars[2] of 10 first shows 9.
            if (iTiempo == 0) {
                QuitarEstrella();
            }

            iTiempo--;
            tTiempo.text = iTiempo.ToString();
        }
    }

    private void QuitarEstrella() {
        GameManager.iStars--;

        switch (index) {
            case 3:
                imgUn.sprite = sprGris;
                break;
            case 2:
                imgDos.sprite = sprGris;
                break;
            case 1:
                imgTres.sprite = sprGris;
                // Losing the last star hides the display, which stops Update.
                gameObject.SetActive(false);
                break;
        }

        index--;
        iTiempo = GameManager.instancia.iTiempoStars[index];
    }
}
