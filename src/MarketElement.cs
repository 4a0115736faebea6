using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One market item. Its GameObject name is its PlayerPrefs key and encodes the item type and sprite
/// index.
/// </summary>
public class MarketElement : MonoBehaviour {

	//El Elemento que se va a desbloquear
	public Image iElement;
	//El make del lock, este desaparece luego de que se desbloquee el item
	public GameObject goLock;
	public GameObject goPanel;
	public GameObject goPanelEquip;
	//Texto que muestra el precio del elemento
	public Text tPrice;
	//Precio del elemento;
	public int iPrice;


	private int iIsActive;
	//Nombre del elemento sin el numero, es decir Head0101 es Head01
	private string sNameObject;
	//Letra del Objeto, Head quedaria "H"
	private string sLetterObject;
	//Este es el numero del sprite
	private int iIndexObjectSkin;

	void Start () {
		//Guarda el Nombre

		sNameObject = gameObject.name;

		//Actualiza el precio
		tPrice.text = iPrice.ToString();

		// Both calls read sNameObject, so it must be set first.
		CheckUnlock();
		ChangeSprite();
	}

	//Cuando presiona un elemento del mercado

	public void OnClick(){
		AudioManager.play("ButtonClac");
		iIsActive = PlayerPrefs.GetInt(sNameObject, 0);
		// 1 means owned, so the item is equipped. 0 opens the buy panel. Any other value does
		// nothing.
		if (iIsActive == 1) {
			RobotMarket.Instance.AddClothes(sNameObject);
		} else if (iIsActive == 0) {
			//Abre menu para comprar o cancelar
			MarketManager.Instance.OpenPanel(iElement.sprite, iPrice, gameObject);
		}
	} 

	public void CheckUnlock(){
		//Si el precio del elemento es igual a 0 quiere deci que es el elemento inicial, por eso se activa
		if(iPrice == 0){
			// Free items are written as unlocked on every Start.
			PlayerPrefs.SetInt(sNameObject, 1);
		}

		//Revisamos el player prefs y si esta desbloqueado el elemento desbloqueamos el elemento
		//y son cambiados de color para ser visibles

		iIsActive = PlayerPrefs.GetInt(sNameObject, 0);
		if(iIsActive == 1){
			UnlockElement();
		}
	}

	public void ChangeSprite(){
		//Me fijo si es un brazo derecho, brazo izquierdo o Torso n,i,ma(por la parte que me den)
		sLetterObject = sNameObject.Substring(0,1);
		//Me fijo en que indice del array me encuentro saco el numero que representa y le doy a la variable iIndexObjectSkin
		iIndexObjectSkin = int.Parse(sNameObject.Substring(1,2));
		switch(sLetterObject){
			case "H":
				//Le cambio el sprite al que me piden en el array de sprite en el indice iIndexObjectSkin			
				iElement.sprite = RobotMarket.Instance.ArraySpHat[iIndexObjectSkin];
				break;
			case "F":
				iElement.sprite = RobotMarket.Instance.ArraySpFace[iIndexObjectSkin];
				break;
			case "E":
				iElement.sprite = RobotMarket.Instance.ArraySpEyes[iIndexObjectSkin];
				break;
		}
	}

	public void UnlockElement(){
		goLock.SetActive(false);
		goPanel.SetActive(false);
		goPanelEquip.SetActive(true);
		iElement.color = Color.white;
	}

}
