/*
 * Holds two public static arrays, one of in-app purchase IDs and one of menu names. The class has
 * no methods of its own, so it only supplies this data.
 */
using UnityEngine;

public static class AdManagerData
{
	/// <summary>
	/// Holds values of the IAP.IAPItemID enum. The field is public and not readonly, so both the
	/// array and its elements can be changed at runtime.
	/// </summary>
	public static IAP.IAPItemID[] adLockingIAP = 
	{
		IAP.IAPItemID.iap_deluxe,
		IAP.IAPItemID.iap_level_Kids,
		IAP.IAPItemID.iap_level_Fun,
		IAP.IAPItemID.iap_level_Baby,
		IAP.IAPItemID.iap_no_ads,
		IAP.IAPItemID.iap_more_time,
		IAP.IAPItemID.iap_unlimited_chances

		//add more IAPs here if they should block ads
	};

	/// <summary>
	/// Entries are plain strings rather than typed references, so a misspelled or renamed menu name
	/// is not caught at compile time. Near-identical names such as DiedScreen and DiedScreen2 are
	/// separate entries.
	/// </summary>
	public static string[] bannerBlockingMenus =
	{
		"Shop",					//Shop
		"GameMode",				//GameModeMenu
		"NoTicketsPopup",
		"DailyReward",
		"LotteryPrize",
		"Lottery",
		"CommonTutorial1",
		"CommonTutorial2",
		"CommonTutorial3",
		"CommonTutorial4",
		"CommonTutorial5",
		"CommonTutorial6",
		"Shop_Tickets",
		"EndScreen",
		"Equip",				//EquipIndex
		"EquipBite",
		"EquipItems",
		"EquipTruck",
		"EquipGuns",
		"MissionMap",
		"Store",
		"StoreGuns",
		"StoreBite",
		"StoreItems",
		"StoreTruck",
		"Shop_Currency",
		"StarsInfo",
		"Survival",
		"Settings",
		"Help",
		"Story",
		"DiedScreen",
		"DiedScreen2",
		"MissionSuccess",
		"Trophy",
		"UpgradeCurrencyMenusCommon",
		"CurrencyItemMenusCommonGameItem",
		"CommonEmergencyStart",
		"CurrencyMenusEndScreen",
		"CurrencyMenusCommon",
		"CommonEmergencyEvacuation",
		"SurvivalEndScreen",
		"CurrencyAreaMenusCommon",		
		"CommonNoEquipment",
		"WelcomeOffer",
		"Levels"
		//anything that blocks banners should be added in here

	};
}
