/*
 * Logs the total coin value in the scene at start. Each "Coin" counts 1 and each "CoinBig" counts
 * 25, so 10 small coins and 2 big ones give 60.
 */
using UnityEngine;

public class MoneyCount : MonoBehaviour {


    int iTotal;

	// Use this for initialization
	void Start () {
        iTotal = GameObject.FindGameObjectsWithTag("Coin").Length;
        iTotal += GameObject.FindGameObjectsWithTag("CoinBig").Length * 25;

        print("There are " + iTotal + " Coins in this level");
	}
	
}
