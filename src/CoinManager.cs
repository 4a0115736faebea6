/*
 * Tracks the coins picked up in the current level and adds them to the saved total. Its state is
 * static, reached through instancia; Start resets the level count and shows the saved total. Each
 * pickup shows the counter, pulses its icon and restarts a 3 s timer that hides the counter while
 * GameManager.bGame is true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CoinManager : MonoBehaviour {
    public static int iCoins;

    private int iCoinsLevel;

    public Text tTotalCoins, tCoinsText;
    public static Text tsCoinsText;

    public RectTransform rtCoinsIcon;
    public static RectTransform rtsCoinsIcon;

    public GameObject goCoins;
    public static GameObject gosCoins;

    public static CoinManager instancia;

    void Start() {
        instancia = this;
        iCoins = 0;
        iCoinsLevel = 0;

        tsCoinsText = tCoinsText;
        rtsCoinsIcon = rtCoinsIcon;
        gosCoins = goCoins;

        tsCoinsText.text = iCoins.ToString();
        tTotalCoins.text = PlayerPrefs.GetInt("Coins", 0).ToString();
        StartCoroutine("HideCoins");
    }

    public void addCoin(int coins) {
        AudioPickUps.play("Coin");

        if (!gosCoins.activeSelf) {
            gosCoins.SetActive(true);
        }

        ItemAnimate();

        iCoins += coins;
        tsCoinsText.text = iCoins.ToString();
        // HideCoins is started by name so it can be stopped by name, which makes each pickup
        // extend the timer.
        instancia.StopCoroutine("HideCoins");
        instancia.StartCoroutine("HideCoins");
    }

    public void Multiplicar(int factor) {
        // The first call saves the base, and later calls add only the gap to base times factor: 10
        // coins, then x2 adds 10, x3 adds 10, x5 adds 20, ending at 50.
        if (iCoinsLevel == 0) {
            iCoinsLevel = iCoins;
        }

        addCoin(((iCoinsLevel * factor) - iCoins));
    }

    public void AddCoinsToTotal() {
        int iCoinsTotal = PlayerPrefs.GetInt("Coins", 0);
        // Each call adds iCoins to the stored total again.
        iCoinsTotal += iCoins;

        PlayerPrefs.SetInt("Coins", iCoinsTotal);

        tTotalCoins.text = iCoinsTotal.ToString();
    }

    public void ItemAnimate() {
        instancia.StartCoroutine(ItemAnimation());
    }

    public IEnumerator ItemAnimation() {
        float i = 1;
        for (; i < 2; i += 0.1f) {
            // Width is 1.5i - 0.5, so X stretches to about 2.5 while Y reaches about 2.
            rtsCoinsIcon.localScale = new Vector3(i + ((i / 2f) - 0.5f), i, i);
            yield return new WaitForSeconds(0.01f);
        }

        for (; i >= 1; i -= 0.1f) {
            rtsCoinsIcon.localScale = new Vector3(i + ((i / 2f) - 0.5f), i, i);
            yield return new WaitForSeconds(0.01f);
        }
    }

    public IEnumerator HideCoins() {
        yield return new WaitForSeconds(3f);

        if (GameManager.bGame) {
            gosCoins.SetActive(false);
        }
    }
}
