using System;

namespace Soomla.Store {
    
	/// <summary>
	/// This class defines our game's economy, which includes virtual goods, virtual currencies,
	/// currency packs, and virtual categories.
	/// </summary>
	public class STRAssets : IStoreAssets {
		
		/** Static Final members */

		public const string COINS_CURRENCY_ITEM_ID 	= "currency_coin";
		/// <summary>
		/// These ids must match the purchase calls in MarketManager and the store's product ids.
		/// </summary>
		public const string COINS_PACK_ONE_ID 		= "coins_pack_1";
		public const string COINS_PACK_TWO_ID 		= "coins_pack_2";
		public const string PRO_VERSION_ID			= "pro_version";


		public static VirtualCurrency COINS_CURRENCY = new VirtualCurrency(
		    "Coins",											// name
		    "",                                     			// description
		    "currency_coin"                    					// item id
		);

		/// <summary>
		/// Adds 20000 coins to the currency_coin balance for a price of 0.50 in the store.
		/// </summary>
		public static VirtualCurrencyPack COINS_PACK_ONE = new VirtualCurrencyPack(
		    "20000 coins",										// name
		    "Buy 20000 coins",		                  			// description
		    "coins_pack_1",                     				// item id
		    20000,                                				// number of currencies in the pack
		    "currency_coin",                           			// the currency associated with this pack
		    new PurchaseWithMarket(COINS_PACK_ONE_ID, .50) 		// purchase type: Purchase with market item
		);
		/// <summary>
		/// Adds 100000 coins for a price of 1.99.
		/// </summary>
		public static VirtualCurrencyPack COINS_PACK_TWO = new VirtualCurrencyPack(
		    "100000 coins",										// name
		    "Buy 100000 coins",			                 		// description
		    "coins_pack_2",                     				// item id
		    100000,                                				// number of currencies in the pack
		    "currency_coin",                           			// the currency associated with this pack
		    new PurchaseWithMarket(COINS_PACK_TWO_ID, 1.99) 	// purchase type: Purchase with market item
		);

		
		/// <summary>
		/// A lifetime good, bought once and kept.
		/// </summary>
		public static VirtualGood PRO_VERSION = new LifetimeVG(
		    "Pro Version",												    	// name
		    "Pro Version!",													    // description
		    "pro_version",                     									// item id
		    new PurchaseWithMarket(PRO_VERSION_ID, 1.99)   						// purchase type: Purchase with market item
		);
		

		
		/** IStoreAssets implemented functions **/
		
		/// <summary>
		/// see parent
		/// </summary>
		public int GetVersion() {
			// Soomla compares this version to decide whether to update the stored asset data, so
			// raise it when the economy changes.
			return 0;
		}

		/// <summary>
		/// see parent
		/// </summary>
		public VirtualCurrency[] GetCurrencies() {
			return new VirtualCurrency[]{COINS_CURRENCY};
		}
		
		/// <summary>
		/// see parent
		/// </summary>
		public VirtualGood[] GetGoods() {
			return new VirtualGood[] {PRO_VERSION};
		}

		/// <summary>
		/// see parent
		/// </summary>
		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[] {COINS_PACK_ONE, COINS_PACK_TWO};
		}

		/// <summary>
		/// see parent
		/// </summary>
		public VirtualCategory[] GetCategories() {
			// No categories are defined.
			return new VirtualCategory[]{};
		}
		
	}
}
