using UnityEngine;

public class Game_Version : MonoBehaviour {

	public static int iIsPro = 0;
	public static bool bBuyCoins;  //Sirve en el MarketManager, para cuando se vuelve a esa escena poder abrirla de nuevo  

	void Awake(){
		// This is read on every Awake. Any value other than 0 turns off banners and interstitials.
		iIsPro = PlayerPrefs.GetInt("isPro", 0);
	}

}
