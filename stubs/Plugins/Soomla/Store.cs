// Stand-in for the Soomla store plug-in and the app store's billing behind it. Every purchase a player starts is
// answered unpaid (cancelled); only a test's own call (PayNextPurchase, Refund) can make the market pay or refund.
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Game.Tests")]

namespace Soomla
{
	public abstract class SoomlaEntity
	{
		public string Name, Description, ItemId;
		protected SoomlaEntity(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
	}
}

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public class PurchaseWithMarket
	{
		public string ProductId;
		public double Price;
		public PurchaseWithMarket(string productId, double price) { ProductId = productId; Price = price; }
	}

	public abstract class VirtualItem : SoomlaEntity
	{
		protected VirtualItem(string name, string description, string itemId) : base(name, description, itemId) { }
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseWithMarket PurchaseType;
		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId) { PurchaseType = purchaseType; }
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;
		public string CurrencyItemId;
		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) { CurrencyAmount = currencyAmount; CurrencyItemId = currencyItemId; }
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	/// <summary>
	/// Empty here; Soomla's VirtualCategory carries a name and the item ids of its goods.
	/// </summary>
	public class VirtualCategory { }

	public static class StoreEvents
	{
		public static Action OnSoomlaStoreInitialized = delegate { };
		public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketRefund = delegate { };
		public static Action<PurchasableVirtualItem> OnItemPurchaseStarted = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled = delegate { };
		public static Action<string> OnUnexpectedErrorInStore = delegate { };
	}

	public static class SoomlaStore
	{
		internal static IStoreAssets Assets;

		public static void Initialize(IStoreAssets assets)
		{
			Assets = assets;
			Host.Print("[store] initialised, version " + assets.GetVersion());
			StoreEvents.OnSoomlaStoreInitialized();
		}

		/// <summary>The market's next answer is paid: for a test's own call only.</summary>
		internal static void PayNextPurchase() { payNext = true; }
		static bool payNext;

		/// <summary>The market sends a refund of the item: for a test's own call only.</summary>
		internal static void Refund(string itemId)
		{
			PurchasableVirtualItem item = Find(itemId);
			Host.Print("[store] refund " + itemId);
			StoreEvents.OnMarketRefund(item);
		}

		internal static PurchasableVirtualItem Find(string itemId)
		{
			if (Assets == null) return null;
			return Assets.GetCurrencyPacks().Cast<PurchasableVirtualItem>().Concat(Assets.GetGoods()).FirstOrDefault(i => i.ItemId == itemId);
		}

		internal static void Buy(string itemId)
		{
			Host.Print("[store] BuyItem " + itemId);
			PurchasableVirtualItem item = Find(itemId);
			if (item == null)
			{
				Host.Print("[store] error: no item " + itemId);
				StoreEvents.OnUnexpectedErrorInStore("no item " + itemId);
				return;
			}
			StoreEvents.OnItemPurchaseStarted(item);
			StoreEvents.OnMarketPurchaseStarted(item);
			if (payNext)
			{
				payNext = false;
				Host.Print("[store] answer: paid " + itemId);
				// The payload passed on is always empty, whereas Soomla passes the payload given
				// with the purchase.
				StoreEvents.OnItemPurchased(item, "");
			}
			else
			{
				Host.Print("[store] answer: unpaid, purchase cancelled " + itemId);
				StoreEvents.OnMarketPurchaseCancelled(item);
			}
		}
	}

	public static class StoreInventory
	{
		public static void BuyItem(string itemId) { SoomlaStore.Buy(itemId); }
	}
}
