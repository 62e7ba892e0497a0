using System.Collections.Generic;

namespace IAP
{
	/// <summary>
	/// Fixed store data: which purchase unlocks each gun, and the coin packs.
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
	}
}
