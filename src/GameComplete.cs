/*
 * Plays the coin reward after a world is finished, using the static iPrice that GameManager sets
 * before this scene loads. Start shows the reward and the stored coin total, then calls
 * CoinManager to add the coins. It then runs a coroutine that drops the coin icon, pulses the
 * total with stars, and finally spawns the dance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameComplete : MonoBehaviour {

	public GameObject LevelCompleteDance;
	public static int iPrice;
	public GameObject pParticleStar;
	public Text tText;
	public GameObject goCoinsLevel;
	public RectTransform rtCoinsTotal;
	public Text tCoinsTotal;
	public GameObject goCoinsDown;


	void Start () {
		goCoinsDown.SetActive(false);
		CoinManager.iCoins = iPrice;
		tText.text = iPrice.ToString();
		tCoinsTotal.text = PlayerPrefs.GetInt("Coins", 0).ToString();
		CoinManager.instancia.AddCoinsToTotal();
		StartCoroutine(AddCoinsLevel());

	}

	IEnumerator AddCoinsLevel(){
		yield return new WaitForSeconds(1);
		for (int i = 0; i < 10; i++) {
			// Ten steps of 0.05 move the icon down 0.5 units.
			goCoinsLevel.transform.position += new Vector3 (0, -.05f, 0);
			yield return new WaitForSeconds(.01f);
		}
		goCoinsLevel.SetActive(false);
		AudioManager.play("BuyElement");
		float j = 1;
		while( j < 1.8f){
			// The x scale is j + j/2 − 0.5, so j = 1.5 gives 1.75 and the total stretches wider
			// than it grows tall.
			rtCoinsTotal.localScale= new Vector3(j + (j/2 - .5f), j, j);
			yield return new WaitForSeconds(.01f);
			j+= .1f;
		}
		tCoinsTotal.text = PlayerPrefs.GetInt("Coins", 0).ToString();
		Instantiate(pParticleStar, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y + 2.5f , 0), Quaternion.identity);
		//Disminuir la escala del coin
		while( j >= 1){
			rtCoinsTotal.localScale= new Vector3(j + (j/2 - .5f), j, j);
			yield return new WaitForSeconds(.01f);
			j -= .1f;
		}
		yield return new WaitForSeconds(.5f);
		Instantiate(LevelCompleteDance, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y,0), Quaternion.identity);
		AudioManager.play("Grupo_Complete");
		yield return null;
	}
}
