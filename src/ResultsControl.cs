/*
 * Runs the level-complete results sequence. OnEnable reads GameManager.iStars, and Estrella1
 * reveals up to three stars 0.5 s apart. Each star plays a sound, pops, spawns particles and
 * raises the coin multiplier to x2, x3 or x5 through CoinManager.Multiplicar. Every path then runs
 * AddCoinsLevel, which animates the level coins into the total, saves them and starts
 * ActivarBotones to show the navigation buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ResultsControl : MonoBehaviour {
    public Image goStar1, goStar2, goStar3;
    public Sprite sprStar;
    public int iTotalStars, iCoinsStart1, iCoinsStart2, iCoinsStart3;
    public GameObject goListLevel, goRestartLevel, goNextLevel, LevelCompleteDance, pParticleStar;
    public Text goMultiplicadorText;
    public GameObject goMarketButton, goCoinsLevel;
    public RectTransform rtCoinsTotal;
    public Text tCoinsMarket;
    public GameObject goCoinsMarket;

    private void OnEnable() {
        iTotalStars = GameManager.iStars;
        StartCoroutine(Estrella1());
    }

    /// <summary>
    /// Disabling hides the three navigation buttons; the market button stays as set.
    /// </summary>
    void OnDisable() {
        goListLevel.SetActive(false);
        goRestartLevel.SetActive(false);
        goNextLevel.SetActive(false);
    }

    /// <summary>
    /// Grows X and Y scale by 0.15 per step until Y reaches 1.6, then shrinks it in the same steps
    /// until Y is no longer above 1; Z is unchanged.
    /// </summary>
    IEnumerator StartPop(RectTransform rcTransform) {
        Vector3 v3Scale = new Vector3(0.15f, 0.15f, 0);

        while (rcTransform.localScale.y < 1.6f) {
            rcTransform.localScale += v3Scale;
            yield return new WaitForSeconds(0.01f);
        }

        while (rcTransform.localScale.y > 1) {
            rcTransform.localScale -= v3Scale;
            yield return new WaitForSeconds(0.01f);
        }
    }

    IEnumerator Estrella1() {
        yield return new WaitForSeconds(0.5f);

        if (iTotalStars > 0) {
            AudioManager.play("Estrella1");
            goMultiplicadorText.color = Color.yellow;
            goMultiplicadorText.text = "x2";
            StartCoroutine("PopMultiplicador");
            // Multiplicar works from the count before any star, so three stars give the base times
            // 5, not 2 x 3 x 5: 10 coins become 20, 30, then 50.
            CoinManager.instancia.Multiplicar(2);
            goStar1.sprite = sprStar;
            Instantiate(pParticleStar, new Vector3(goStar1.transform.position.x, goStar1.transform.position.y, 0), Quaternion.identity);
            StartCoroutine(StartPop(goStar1.rectTransform));
            yield return new WaitForSeconds(0.5f);
            if (iTotalStars > 1) {
                AudioManager.play("Estrella2");
                goMultiplicadorText.color = new Color(1, 0.7f, 0);
                goMultiplicadorText.text = "x3";
                StartCoroutine("PopMultiplicador");
                CoinManager.instancia.Multiplicar(3);
                goStar2.sprite = sprStar;
                StartCoroutine(StartPop(goStar2.rectTransform));
                Instantiate(pParticleStar, new Vector3(goStar2.transform.position.x, goStar2.transform.position.y, 0), Quaternion.identity);

                yield return new WaitForSeconds(0.5f);
                if (iTotalStars > 2) {
                    AudioManager.play("Estrella3");
                    goMultiplicadorText.color = Color.red;
                    goMultiplicadorText.text = "x5";
                    StartCoroutine("PopMultiplicador");
                    CoinManager.instancia.Multiplicar(5);
                    goStar3.sprite = sprStar;
                    StartCoroutine(StartPop(goStar3.rectTransform));
                    Instantiate(pParticleStar, new Vector3(goStar3.transform.position.x, goStar3.transform.position.y, 0), Quaternion.identity);
                    yield return new WaitForSeconds(0.5f);

                    StartCoroutine("AddCoinsLevel");
                } else {
                    StartCoroutine("AddCoinsLevel");
                }
            } else {
                StartCoroutine("AddCoinsLevel");
            }
        } else {
            StartCoroutine("AddCoinsLevel");
        }
    }

    /// <summary>
    /// Enlarges the multiplier text for 0.1 s; each star restarts it by name.
    /// </summary>
    IEnumerator PopMultiplicador() {
        goMultiplicadorText.transform.localScale = new Vector3(1.6f, 1.3f, 1.2f);
        yield return new WaitForSeconds(0.1f);
        goMultiplicadorText.transform.localScale = new Vector3(1, 1, 1);
    }

    IEnumerator AddCoinsLevel() {
        for (int i = 0; i < 10; i++) {
            // Ten steps of -0.05 move the level coin display 0.5 units down before it is hidden.
            goCoinsLevel.transform.position += new Vector3(0, -0.05f, 0);
            yield return new WaitForSeconds(0.01f);
        }
        goCoinsLevel.SetActive(false);
        AudioManager.play("BuyElement");
        float j = 1;
        for (; j < 1.8f; j += 0.1f) {
            // X is 1.5j - 0.5, so at j 1.7 the icon is 2.05 wide and 1.7 tall.
            rtCoinsTotal.localScale = new Vector3(j + ((j / 2f) - 0.5f), j, j);
            yield return new WaitForSeconds(0.01f);
        }

        for (; j >= 1; j -= 0.1f) {
            rtCoinsTotal.localScale = new Vector3(j + ((j / 2f) - 0.5f), j, j);
            yield return new WaitForSeconds(0.01f);
        }

        // Coins are saved only after the animation, and each run adds the level count to the
        // stored total.
        CoinManager.instancia.AddCoinsToTotal();

        StartCoroutine("ActivarBotones");
        yield return null;
    }

    IEnumerator ActivarBotones() {
        goMarketButton.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        AudioRobots.play("Grupo_Complete");
        Instantiate(LevelCompleteDance, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity);
        // The market label shows the total just saved, taking the place of the animated total.
        tCoinsMarket.text = PlayerPrefs.GetInt("Coins", 0).ToString();
        goCoinsMarket.SetActive(true);
        rtCoinsTotal.gameObject.SetActive(false);

        goListLevel.SetActive(true);
        goRestartLevel.SetActive(true);

        // Scene 0412 gets no next-level button; the list and restart buttons always appear.
        if (Application.loadedLevelName != "0412") {
            goNextLevel.SetActive(true);
        }
    }
}
