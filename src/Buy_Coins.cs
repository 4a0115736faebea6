/*
 * Labels a coin pack with its iCoins amount followed by COINS.
 */
using UnityEngine;
using UnityEngine.UI;

public class Buy_Coins : MonoBehaviour {
    public Text tText_buy_coins;

    public int iCoins;
    public int iCoins_iOS;

    void Start() {
        tText_buy_coins.text = iCoins + " COINS";
    }
}
