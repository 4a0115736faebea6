using UnityEngine;
using Soomla; 
using Soomla.Store; 
using UnityEngine.UI;

/// <summary>
/// Store event handler kept alive across scenes so purchase callbacks still arrive after a level
/// reload.
/// </summary>
public class STRWindow : MonoBehaviour
{	int iTotalCoins;

	//Creo un singleton
	private static STRWindow instance = null;

	void Awake()
	{
		if (instance == null) 						//Si no existe instancia
		{				
			instance = this;						//Me creo la instancia
			DontDestroyOnLoad(gameObject);			//Me mantengo en toda la ejecucion
		} 
		else 
		{
			// Only this component is removed, so a duplicate's GameObject stays in the scene
			// without a second set of store handlers.
			Destroy(this);							//Si no soy la instancia, me destruyo
		}
	}

	// to use in-game events, you have to register them in the Start() 
	void Start()
	{
		// [[ SOOMLA EVENT REGISTERING ]]
		// make sure you register to the events that you need.
		StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;
		// Handlers are attached before Initialize so no store event raised during initialization
		// is missed.
		StoreEvents.OnItemPurchased += OnItemPurchased;
		StoreEvents.OnMarketRefund += onMarketRefund;
		StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
		StoreEvents.OnMarketPurchaseStarted += OnMarketPurchaseStarted;
		StoreEvents.OnMarketPurchaseCancelled += OnMarketPurchaseCancelled;
		StoreEvents.OnUnexpectedErrorInStore += OnUnexpectedErrorInStore;
		
		// [[ SOOMLA INITIALIZATION ]]
		// once you have registered to store events you can initialize the store.
		SoomlaStore.Initialize (new STRAssets ());
	}
	
	public void OnItemPurchaseStarted(PurchasableVirtualItem pvi) {
	}

	public void OnMarketPurchaseStarted(PurchasableVirtualItem pvi) {
	}

	public void onMarketRefund(PurchasableVirtualItem pvi){
		// A refund clears the pro flag in PlayerPrefs first, then the static copy is reread from
		// it so both agree.
		PlayerPrefs.SetInt ("isPro",0);
		
		Game_Version.iIsPro = PlayerPrefs.GetInt("isPro",0);
	}

	// Handler for in-game purchased items 
	public void OnItemPurchased(PurchasableVirtualItem pvi, string payload) {

		// Item ids must match those defined in STRAssets; an unknown id falls through the switch
		// and credits nothing.
		switch (pvi.ItemId) {
		case "coins_pack_1":

			iTotalCoins=PlayerPrefs.GetInt("Coins",0);
			// Adds to the saved total, for example 3000 saved becomes 23000; the reload below
			// makes the scene read the new value.
			PlayerPrefs.SetInt("Coins",iTotalCoins+20000);
			
			Game_Version.bBuyCoins=true;
			
			Application.LoadLevel (Application.loadedLevelName);

			break;

		case "coins_pack_2":

			iTotalCoins=PlayerPrefs.GetInt("Coins",0);
			PlayerPrefs.SetInt("Coins",iTotalCoins+100000);
			
			Game_Version.bBuyCoins=true;
			
			Application.LoadLevel (Application.loadedLevelName);

			break;
			
		case "pro_version":

			// The pro purchase also grants 5000 coins; the flag is saved before the static copy is
			// read back.
			PlayerPrefs.SetInt ("isPro",1);
			
			iTotalCoins=PlayerPrefs.GetInt("Coins",0);
			PlayerPrefs.SetInt("Coins",iTotalCoins+5000);
			
			Game_Version.iIsPro = PlayerPrefs.GetInt("isPro",1);
			
			Application.LoadLevel (Application.loadedLevelName);
			
			break;

		}
	}

	public void OnSoomlaStoreInitialized() {
	}

	public void OnUnexpectedErrorInStore(string err) {
	}

	public void OnMarketPurchaseCancelled(PurchasableVirtualItem item) {
	}

}
