using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IAP
{
	/// <summary>
	/// The player's coins, owned purchases and store item counts, kept in PlayerPrefs. Items are
	/// bought here with coins only: real-money purchases (coin packs, bundles) have no billing
	/// service behind them and are never granted.
	/// </summary>
	public class StoreManager : MonoBehaviour
	{
		private static StoreManager instance;

		/// <summary>
		/// Created on first use and kept across scenes, so it exists before anything that wakes asks
		/// for it.
		/// </summary>
		public static StoreManager Instance
		{
			get
			{
				if (instance == null)
				{
					new GameObject("StoreManager").AddComponent<StoreManager>();
				}
				return instance;
			}
		}

		public event Action<int> CurrencyCountChanged;
		/// <summary>
		/// The purchase's IAPItemID name, raised when an item is bought with coins.
		/// </summary>
		public event Action<string> InAppPurchuaseSuccess;
		/// <summary>
		/// Raised when store items are added.
		/// </summary>
		public event Action<GameItemID> GameItemPurchased;
		public event Action<GameItemID> GameItemUsed;

		void Awake()
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
			SceneManager.sceneLoaded += HandleSceneLoaded;
		}

		void OnDestroy()
		{
			SceneManager.sceneLoaded -= HandleSceneLoaded;
		}

		/// <summary>
		/// Announces the count once each scene has loaded and its objects are awake, so the coin labels
		/// show it from the start.
		/// </summary>
		void HandleSceneLoaded(Scene scene, LoadSceneMode mode)
		{
			if (CurrencyCountChanged != null)
				CurrencyCountChanged(CurrencyCount);
		}

		public int CurrencyCount
		{
			get { return PlayerPrefs.GetInt("Currency", 0); }
		}

		public void SetCurrencyCount(int count)
		{
			PlayerPrefs.SetInt("Currency", count);
			if (CurrencyCountChanged != null)
				CurrencyCountChanged(count);
		}

		public bool ItemPurchuaseCheck(IAPItemID itemID)
		{
			return PlayerPrefs.GetInt(itemID + "_purchased", 0) == 1;
		}

		/// <summary>
		/// Owned directly, or for a gun through a bundle of all guns.
		/// </summary>
		public bool ItemOrDependenciesPurchaseCheck(IAPItemID itemID)
		{
			if (ItemPurchuaseCheck(itemID))
				return true;
			if (IAPStoreData.vehiclesToIAPsMap.ContainsValue(itemID))
			{
				foreach (IAPItemID bundle in IAPStoreData.allCarsBundles)
				{
					if (ItemPurchuaseCheck(bundle))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The game's own grant (level gifts, tutorial): marks the purchase owned, raises nothing.
		/// </summary>
		public void ForceUnlockIAP(string itemID)
		{
			PlayerPrefs.SetInt(itemID + "_purchased", 1);
		}

		/// <summary>
		/// Buys an IAP item with coins: takes its price, marks it owned and raises InAppPurchuaseSuccess.
		/// Does nothing when it is owned or the coins fall short.
		/// </summary>
		public void CurrencyPurchase(IAPItemID itemID)
		{
			if (ItemOrDependenciesPurchaseCheck(itemID) || !CanAffordCurrencyPurchase(itemID))
				return;
			SetCurrencyCount(CurrencyCount - GetCurrencyPrice(itemID));
			ForceUnlockIAP(itemID.ToString());
			if (InAppPurchuaseSuccess != null)
				InAppPurchuaseSuccess(itemID.ToString());
		}

		/// <summary>
		/// Coin price: a gun's unlock costs the gun's catalogue price, upgrade step k the price of
		/// level k + 1 (the coinsPrice of the gun's six-level table), "iap_" plus an item the item's catalogue price.
		/// 0 means no coin price (sold for real money only).
		/// </summary>
		public int GetCurrencyPrice(IAPItemID itemID)
		{
			string name = itemID.ToString();
			foreach (var vehicle in IAPStoreData.vehiclesToIAPsMap)
			{
				if (vehicle.Value == itemID)
					return CataloguePrice(vehicle.Key.ToString());
				string upgrade = vehicle.Value.ToString().Replace("unlock", "upgrade") + "_";
				if (name.StartsWith(upgrade))
				{
					int level = int.Parse(name.Substring(upgrade.Length)) + 1;
					return level < 6 ? WeaponsDefinitions.GetWeaponStats(vehicle.Key.ToString(), level).coinsPrice : 0;
				}
			}
			return CataloguePrice(name.Replace("iap_", string.Empty));
		}

		/// <summary>
		/// The catalogue price of the item of the same name; 0 for the lottery ticket.
		/// </summary>
		public int GetCurrencyPrice(GameItemID itemID)
		{
			return CataloguePrice(itemID.ToString());
		}

		int CataloguePrice(string itemName)
		{
			if (!Enum.IsDefined(typeof(Items), itemName))
				return 0;
			ItemGame item = ShopCont.Instance.FoundItem((Items)Enum.Parse(typeof(Items), itemName));
			return item == null ? 0 : (int)item.price;
		}

		public bool CanAffordCurrencyPurchase(IAPItemID itemID)
		{
			int price = GetCurrencyPrice(itemID);
			return price > 0 && CurrencyCount >= price;
		}

		public bool CanAffordCurrencyPurchase(GameItemID itemID)
		{
			int price = GetCurrencyPrice(itemID);
			return price > 0 && CurrencyCount >= price;
		}

		public IAPItemID GetLowestCurrencyPackAllowingToBuyItem(IAPItemID itemID)
		{
			return GetLowestCurrencyPack(GetCurrencyPrice(itemID));
		}

		public IAPItemID GetLowestCurrencyPackAllowingToBuyItem(GameItemID itemID)
		{
			return GetLowestCurrencyPack(GetCurrencyPrice(itemID));
		}

		/// <summary>
		/// The smallest pack that covers what the coins lack, else the largest; none when the item has
		/// no coin price.
		/// </summary>
		IAPItemID GetLowestCurrencyPack(int price)
		{
			IAPItemID pack = IAPItemID.none;
			if (price <= 0)
				return pack;
			foreach (var currencyPack in IAPStoreData.currencyPacks)
			{
				pack = currencyPack.Key;
				if (CurrencyCount + currencyPack.Value >= price)
					break;
			}
			return pack;
		}

		public int GetGameItemCount(GameItemID itemID)
		{
			return PlayerPrefs.GetInt(itemID + "_count", 0);
		}

		public void AddGameItems(GameItemID itemID, int count)
		{
			PlayerPrefs.SetInt(itemID + "_count", GetGameItemCount(itemID) + count);
			if (GameItemPurchased != null)
				GameItemPurchased(itemID);
		}

		/// <summary>
		/// Takes one item away; does nothing when there is none.
		/// </summary>
		public void UseGameItem(GameItemID itemID)
		{
			if (GetGameItemCount(itemID) <= 0)
				return;
			PlayerPrefs.SetInt(itemID + "_count", GetGameItemCount(itemID) - 1);
			if (GameItemUsed != null)
				GameItemUsed(itemID);
		}
	}
}
