using System.Collections.Generic;

namespace IAP
{
	/// <summary>
	/// Fixed store data: which purchase unlocks each gun, the coin packs, and the coin price of each
	/// gun level.
	/// </summary>
	public static class IAPStoreData
	{
		/// <summary>
		/// The purchase that unlocks each gun; its upgrade steps are the same name with "unlock"
		/// replaced by "upgrade" and "_1".."_5" appended.
		/// </summary>
		public static readonly Dictionary<VehicleType, IAPItemID> vehiclesToIAPsMap = new Dictionary<VehicleType, IAPItemID>
		{
			{ VehicleType.WOODPECKER, IAPItemID.iap_unlock_car_1 },
			{ VehicleType.TIMBERMAN_20, IAPItemID.iap_unlock_car_2 },
			{ VehicleType.BETTY_50, IAPItemID.iap_unlock_car_3 },
			{ VehicleType.SHEPHERD_36, IAPItemID.iap_unlock_car_4 },
			{ VehicleType.CRAWLER_A4, IAPItemID.iap_unlock_car_5 },
			{ VehicleType.HARRIS_HEAVY_50, IAPItemID.iap_unlock_car_6 },
			{ VehicleType.SPIDER_A3, IAPItemID.iap_unlock_car_7 },
			{ VehicleType.BLACK_WIDOW, IAPItemID.iap_unlock_car_8 },
			{ VehicleType.HAMMER, IAPItemID.iap_unlock_car_9 },
			{ VehicleType.GRIZZLY, IAPItemID.iap_unlock_car_10 },
			{ VehicleType.ANGEL_KING, IAPItemID.iap_unlock_car_11 },
			{ VehicleType.TARANTULA, IAPItemID.iap_unlock_car_12 },
			{ VehicleType.BLACK_FALCON, IAPItemID.iap_unlock_car_13 },
			{ VehicleType.SPEAR, IAPItemID.iap_unlock_car_14 },
			{ VehicleType.JASON_45, IAPItemID.iap_unlock_car_15 },
			{ VehicleType.CROSSBOLT, IAPItemID.iap_unlock_car_16 },
			{ VehicleType.THUNDERBOLT, IAPItemID.iap_unlock_car_17 },
			{ VehicleType.RAZIEL_AUTO, IAPItemID.iap_unlock_car_18 },
			{ VehicleType.VETERAN, IAPItemID.iap_unlock_car_19 },
			{ VehicleType.SCREAMER_10, IAPItemID.iap_unlock_car_20 },
			{ VehicleType.IRON_STORM, IAPItemID.iap_unlock_car_21 },
			{ VehicleType.BREAKER_12, IAPItemID.iap_unlock_car_22 }
		};

		/// <summary>
		/// Bundles that unlock every gun (owning one skips the tutorial).
		/// </summary>
		public static readonly IAPItemID[] allCarsBundles = { IAPItemID.iap_unlock_all_cars, IAPItemID.IAP_WELCOME_OFFER_BIG };

		/// <summary>
		/// Coins in each real-money pack, smallest first.
		/// </summary>
		public static readonly Dictionary<IAPItemID, int> currencyPacks = new Dictionary<IAPItemID, int>
		{
			{ IAPItemID.iap_coins_pack_small, 1000 },
			{ IAPItemID.iap_coins_pack_medium, 3000 },
			{ IAPItemID.iap_coins_pack_large, 7500 }
		};

		/// <summary>
		/// Coin price of gun levels 0..5, as coinsPrice in WeaponsDefinitions.GetWeaponStats. A gun
		/// is at level k until it owns upgrade step k, so step k buys level k + 1; step 5 has no coin
		/// price.
		/// </summary>
		public static readonly Dictionary<VehicleType, int[]> levelPrices = new Dictionary<VehicleType, int[]>
		{
			{ VehicleType.WOODPECKER, new[] { 10, 10, 15, 40, 100, 150 } },
			{ VehicleType.TIMBERMAN_20, new[] { 10, 10, 20, 50, 90, 190 } },
			{ VehicleType.BETTY_50, new[] { 65, 65, 185, 400, 850, 4600 } },
			{ VehicleType.SHEPHERD_36, new[] { 40, 40, 135, 325, 850, 2000 } },
			{ VehicleType.CRAWLER_A4, new[] { 35, 35, 135, 310, 820, 1860 } },
			{ VehicleType.HARRIS_HEAVY_50, new[] { 60, 60, 130, 290, 700, 2000 } },
			{ VehicleType.SPIDER_A3, new[] { 12, 12, 20, 50, 90, 150 } },
			{ VehicleType.BLACK_WIDOW, new[] { 15, 15, 20, 35, 95, 180 } },
			{ VehicleType.HAMMER, new[] { 301, 301, 400, 1000, 3000, 4400 } },
			{ VehicleType.GRIZZLY, new[] { 50, 50, 140, 310, 730, 1900 } },
			{ VehicleType.ANGEL_KING, new[] { 45, 45, 100, 250, 600, 1800 } },
			{ VehicleType.TARANTULA, new[] { 10, 10, 15, 60, 110, 190 } },
			{ VehicleType.BLACK_FALCON, new[] { 45, 45, 150, 300, 850, 2200 } },
			{ VehicleType.SPEAR, new[] { 60, 60, 180, 380, 810, 4400 } },
			{ VehicleType.JASON_45, new[] { 35, 35, 85, 220, 700, 1800 } },
			{ VehicleType.CROSSBOLT, new[] { 60, 60, 100, 300, 800, 2000 } },
			{ VehicleType.THUNDERBOLT, new[] { 40, 40, 70, 180, 450, 1000 } },
			{ VehicleType.RAZIEL_AUTO, new[] { 15, 15, 25, 40, 130, 250 } },
			{ VehicleType.VETERAN, new[] { 50, 50, 90, 300, 750, 4000 } },
			{ VehicleType.SCREAMER_10, new[] { 15, 15, 20, 65, 85, 200 } },
			{ VehicleType.IRON_STORM, new[] { 60, 60, 130, 300, 710, 2100 } },
			{ VehicleType.BREAKER_12, new[] { 9, 9, 22, 46, 100, 195 } }
		};
	}
}
