// Stand-in for the Soomla store: store info, in-memory inventory, events and an unpaid market for the run.
using System;
using System.Collections.Generic;

namespace Soomla.Store {

	public static class StoreEvents {
		public static event Action OnSoomlaStoreInitialized;
		public static event Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static event Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		/// <summary>
		/// Nothing in this stub raises OnUnexpectedStoreError, unlike Soomla, which raises it when
		/// the store fails.
		/// </summary>
		public static event Action<int> OnUnexpectedStoreError;

		internal static void RaiseSoomlaStoreInitialized() {
			if (OnSoomlaStoreInitialized != null) OnSoomlaStoreInitialized();
		}

		internal static void RaiseItemPurchased(PurchasableVirtualItem pvi, string payload) {
			if (OnItemPurchased != null) OnItemPurchased(pvi, payload);
		}

		internal static void RaiseCurrencyBalanceChanged(VirtualCurrency currency, int balance, int amountAdded) {
			if (OnCurrencyBalanceChanged != null) OnCurrencyBalanceChanged(currency, balance, amountAdded);
		}

		internal static void Clear() {
			OnSoomlaStoreInitialized = null;
			OnItemPurchased = null;
			OnCurrencyBalanceChanged = null;
			OnUnexpectedStoreError = null;
		}
	}

	public static class StoreInfo {
		public static List<VirtualCurrency> Currencies = new List<VirtualCurrency>();
		public static List<VirtualCurrencyPack> CurrencyPacks = new List<VirtualCurrencyPack>();

		internal static VirtualItem Find(string itemId) {
			foreach (VirtualCurrency c in Currencies) {
				if (c.ItemId == itemId) return c;
			}
			foreach (VirtualCurrencyPack p in CurrencyPacks) {
				if (p.ItemId == itemId) return p;
			}
			throw new VirtualItemNotFoundException(itemId);
		}
	}

	public static class SoomlaStore {
		public static bool Initialized;

		public static void Initialize(IStoreAssets storeAssets) {
			StoreInfo.Currencies.Clear();
			StoreInfo.Currencies.AddRange(storeAssets.GetCurrencies());
			StoreInfo.CurrencyPacks.Clear();
			StoreInfo.CurrencyPacks.AddRange(storeAssets.GetCurrencyPacks());
			Initialized = true;
			StoreEvents.RaiseSoomlaStoreInitialized();
		}

		// Balances live only in memory, so there is nothing to fetch.
		public static void RefreshInventory() {
		}
	}

	public static class StoreInventory {
		internal static Dictionary<string, int> Balances = new Dictionary<string, int>();

		// Packs hold no balance of their own; they read 0.
		public static int GetItemBalance(string itemId) {
			StoreInfo.Find(itemId);
			int balance;
			return Balances.TryGetValue(itemId, out balance) ? balance : 0;
		}

		public static void GiveItem(string itemId, int amount) {
			VirtualItem item = StoreInfo.Find(itemId);
			int balance = GetItemBalance(itemId) + amount;
			Balances[itemId] = balance;
			StoreEvents.RaiseCurrencyBalanceChanged((VirtualCurrency)item, balance, amount);
		}

		/// <summary>
		/// This stub buys only currency packs: a paid market gives the currency and raises
		/// OnItemPurchased at once inside the call, with an empty payload. Soomla accepts any
		/// purchasable item, and its market purchase completes later through store events.
		/// </summary>
		public static void BuyItem(string itemId) {
			VirtualCurrencyPack pack = StoreInfo.Find(itemId) as VirtualCurrencyPack;
			if (pack == null)
				throw new VirtualItemNotFoundException(itemId);
			PurchaseWithMarket market = pack.PurchaseType as PurchaseWithMarket;
			if (market != null && Market.Purchase(market.MarketItem)) {
				GiveItem(pack.CurrencyItemId, pack.CurrencyAmount);
				StoreEvents.RaiseItemPurchased(pack, "");
			}
		}

		public static void RefreshLocalInventory() {
		}
	}

	internal static class Market {
		internal static bool Purchase(MarketItem marketItem) {
			if (!StoreTestHost.MarketPays) {
				Console.WriteLine("Market: purchase of " + marketItem.ProductId + " not paid");
				return false;
			}
			Console.WriteLine("Market: purchase of " + marketItem.ProductId + " paid");
			return true;
		}
	}

	// Only tests switch the market to paid; Reset puts the store back to a fresh run.
	public static class StoreTestHost {
		public static bool MarketPays;

		public static void Reset() {
			SoomlaStore.Initialized = false;
			StoreInfo.Currencies.Clear();
			StoreInfo.CurrencyPacks.Clear();
			StoreInventory.Balances.Clear();
			StoreEvents.Clear();
			MarketPays = false;
			Soomla.Reward.ClearOwned();
		}
	}
}
