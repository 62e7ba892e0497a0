/*
 * Routes purchase prompts for vehicles, vehicle upgrades and store items to an enough-currency or
 * not-enough-currency menu, and follows that menu until something is bought or cancelled. The
 * static Open methods record the target in the shared static fields vehicleType and iapIDType,
 * check affordability through StoreManager and open a menu by name through MenuManager. A scene
 * instance hooks MenuManager's open and close events in Start. When its own EnoughCurrencyMenu or
 * NotEnoughCurrencyMenu opens, it resolves the item from those statics, points its display and
 * condition components at it, and subscribes to store events only while that menu is open.
 * Outcomes are reported through the static events SpecificGarageVehicleBought,
 * CurrencyPackContainingSpecificGarageVehicleBought and NothingBought.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Store = IAP.StoreManager;
using IAP;
public class CurrencyMenus : MonoBehaviour {
	public static readonly string CommonEnoughCurrencyMenuName = "CommonCurrencyEnoughMenu";
	public static readonly string CommonNotEnoughCurrencyMenuName = "CommonCurrencyNotEnoughMenu";
	public static readonly string EndScreenEnoughCurrencyMenuName = "EndScreenCurrencyEnoughMenu";
	public static readonly string EndScreenNotEnoughCurrencyMenuName = "EndScreenCurrencyNotEnoughMenu";
	public static readonly string OtherNotEnoughCurrencyMenuName = "OtherCurrencyNotEnoughMenu";
	public static readonly string UpgradeMenuName = "Upgrade";
	public static readonly string CommonCurrencyItemEnoughMenu = "CommonCurrencyItemEnoughMenu";
	 public static readonly string CommonCurrencyItemNotEnoughMenu = "CommonCurrencyItemNotEnoughMenu";
	public static readonly string CommonCurrencyAreaEnoughMenu = "CommonCurrencyAreaEnoughMenu";
	public static readonly string CommonCurrencyAreaNotEnoughMenu = "CommonCurrencyAreaNotEnoughMenu";
	/// <summary>
	/// Shared between the static Open methods and the instance handlers; the handlers take the
	/// vehicle path whenever iapIDType is none.
	/// </summary>
	public static VehicleType vehicleType = VehicleType.none;
	
	
	public static event Action SpecificGarageVehicleBought;
	public static event Action CurrencyPackContainingSpecificGarageVehicleBought;
	public static event Action NothingBought;
	
	
	public static VehicleType vehicleToShowOnMissionList = VehicleType.none;
	
	/// <summary>
	/// When not none, the handlers sell this id instead of the vehicle's unlock.
	/// OpenCommon(VehicleType) and OpenEndScreen reset it to none so that a value left over from an
	/// item page does not override the vehicle.
	/// </summary>
	public static IAP.IAPItemID iapIDType;
	
	
	public MenuWindow EnoughCurrencyMenu;
	public MenuWindow NotEnoughCurrencyMenu;
	
	public DisplayIAPCurrencyCost notEnoughCurrencyIAPCurrencyCount;

	
	
	/// <summary>
	/// The id the enough menu is selling, resolved in EnoughCurrencyMenuOpen and tested on each
	/// purchase success. The not-enough handlers can also overwrite it through their TryGetValue
	/// calls.
	/// </summary>
	IAPItemID currentIAP = IAPItemID.none;
	
	IAP.GameItemID currentGameItemID = GameItemID.none;
	
	
	public GameItemCondition itemCurrencyCondition;
    
    
    public DisplayIAPCurrencyCost unlockCarDisplayIAPCurrencyCount;
	
	public Transform imagesParent;
	
	
	public IAPCondition buyCoinsPackIAPCondition; // used for openning right IAP menu
	
	
	#region Open menus
	
	public List<GUIIconItem> listIcons;
	
	/// <summary>
	/// Does nothing when the vehicle has no entry in vehiclesToIAPsMap. Otherwise it picks between
	/// the common menus by whether the vehicle's unlock id is affordable now.
	/// </summary>
	public static void OpenCommon(VehicleType vehicleType)
    {
		Debug.Log("vehicleType  "+vehicleType);
		// from main menu garage
        IAPItemID iapID;
		if (IAPStoreData.vehiclesToIAPsMap.TryGetValue(vehicleType, out iapID))
        {
            CurrencyMenus.vehicleType = vehicleType;
			
			CurrencyMenus.iapIDType = (IAPItemID.none);
			if(Store.Instance.CanAffordCurrencyPurchase(iapID))
					MenuManager.Instance.OpenMenu(CurrencyMenus.CommonEnoughCurrencyMenuName);
            else
                MenuManager.Instance.OpenMenu(CurrencyMenus.CommonNotEnoughCurrencyMenuName);
        }
	}
	
	/// <summary>
	/// Sets iapIDType to the given id, and opens the item menu names rather than the common vehicle
	/// ones.
	/// </summary>
	public static void OpenCommon(IAP.IAPItemID iapID)
    {
		// from menu item pages
		CurrencyMenus.iapIDType = (iapID);
		
		Debug.Log("iapID 1 "+iapID.ToString());
		if(Store.Instance.CanAffordCurrencyPurchase(iapID))
			MenuManager.Instance.OpenMenu(CurrencyMenus.CommonCurrencyItemEnoughMenu);
        else
            MenuManager.Instance.OpenMenu(CurrencyMenus.CommonCurrencyItemNotEnoughMenu);
        
	}
	
	public static void OpenUpgrade(VehicleType vehicleType)
    {
		Debug.Log("OpenUpgrade ");
		// from upgrades & garage 
        IAPItemID iapID;
		int level = 0;
		if (IAPStoreData.vehiclesToIAPsMap.TryGetValue(vehicleType, out iapID))
        {
            CurrencyMenus.vehicleType = vehicleType;
            
			// Upgrade ids are derived from the unlock id by text: replacing "unlock" gives the
			// prefix, and each level appends "_" and a number, so Enum.Parse needs enum members
			// named that way.
			string checkingID = iapID.ToString().Replace("unlock", "upgrade");
			
			
			// Finds the first level from 1 to 5 whose purchase check is false. For example, if the
			// unlock id's name were unlock_car, the prefix is upgrade_car; with levels 1 and 2
			// bought and level 3 not, level becomes 3 and the loop stops. If none of the five
			// checks is false, level stays 0.
			for(int i = 1; i < 6 ;i++)
			{
				iapID = (IAPItemID)Enum.Parse(typeof(IAPItemID), checkingID + "_" + i.ToString());
				
				if(!Store.Instance.ItemPurchuaseCheck(iapID)){
				level = i;
					break;
				}
			}
			
			
			// Rebuilds the id from level, because iapID still holds whichever id the loop tried
			// last.
			iapID = (IAPItemID)Enum.Parse(typeof(IAPItemID), checkingID + "_" + level.ToString());
			
			CurrencyMenus.iapIDType = (iapID );
		
			// An upgrade that can't be afforded opens the shared other-not-enough menu.
			if (Store.Instance.CanAffordCurrencyPurchase(iapID))
    			MenuManager.Instance.OpenMenu(CurrencyMenus.UpgradeMenuName);
			else
				MenuManager.Instance.OpenMenu(CurrencyMenus.OtherNotEnoughCurrencyMenuName);
								
		}
	}
	
	public static void OpenEndScreen(VehicleType vehicleType)
    {
        IAPItemID iapID;
		
		if (IAPStoreData.vehiclesToIAPsMap.TryGetValue(vehicleType, out iapID))
        {
            CurrencyMenus.vehicleType = vehicleType;
			CurrencyMenus.iapIDType = (IAPItemID.none);
			// from end screen
			if (Store.Instance.CanAffordCurrencyPurchase(iapID))
				MenuManager.Instance.OpenMenu(CurrencyMenus.EndScreenEnoughCurrencyMenuName);
			else
				MenuManager.Instance.OpenMenu(CurrencyMenus.EndScreenNotEnoughCurrencyMenuName);
		}
	}
	
	
	/// <summary>
	/// Closes six menus by name: the common, end-screen and item pairs. Nothing happens once
	/// MenuManager's instance is null.
	/// </summary>
	public static void CloseAll()
	{
		if (MenuManager.Instance != null)
		{
			MenuManager.Instance.CloseMenu(CommonEnoughCurrencyMenuName);
			MenuManager.Instance.CloseMenu(CommonNotEnoughCurrencyMenuName);
			MenuManager.Instance.CloseMenu(EndScreenEnoughCurrencyMenuName);
			MenuManager.Instance.CloseMenu(EndScreenNotEnoughCurrencyMenuName);
			MenuManager.Instance.CloseMenu(CommonCurrencyItemEnoughMenu);
			MenuManager.Instance.CloseMenu(CommonCurrencyItemNotEnoughMenu);
		}
	}
	
	/// <summary>
	/// Each of the three On methods raises its static event only when it has subscribers, since
	/// invoking a null delegate throws.
	/// </summary>
	private void OnSpecificGarageVehicleBought()
	{
		if (SpecificGarageVehicleBought != null)
		{
			SpecificGarageVehicleBought();
		}
	}
	
	private void OnCurrencyPackContainingSpecificGarageVehicleBought()
	{
		if (CurrencyPackContainingSpecificGarageVehicleBought != null)
		{
			CurrencyPackContainingSpecificGarageVehicleBought();
		}
	}
	
	private void OnNothingBought()
	{
		if (NothingBought != null)
		{
			NothingBought();
		}
	}
	
	#endregion
	
	#region Core vehicle unlock
	
	/// <summary>
	/// Passing true to GetComponentsInChildren also finds cancel buttons under inactive objects, so
	/// cancelling a menu that is hidden at start still raises NothingBought.
	/// </summary>
	void Start()
	{
		MenuManager.Instance.MenuOpen += HandleMenuOpen;
		MenuManager.Instance.MenuClose += HandleMenuClose;
		
		foreach (var cancelButton in transform.GetComponentsInChildren<CloseMenuCommand>(true))
		{
			cancelButton.GetComponent<Button>().ButtonUp += CancelButtonClicked;
		}
		
		if( imagesParent != null)
		foreach(var icon in imagesParent.GetComponentsInChildren(typeof(GUIIconItem))){
			listIcons.Add((GUIIconItem)icon);
		}
		
	}
	
	/// <summary>
	/// Only this component's two windows are handled; any other menu opening or closing is ignored.
	/// </summary>
	void HandleMenuOpen(MenuWindow menu)
	{
		if (menu == EnoughCurrencyMenu)
			EnoughCurrencyMenuOpen();
		else if (menu == NotEnoughCurrencyMenu)
		{
			NotEnoughCurrencyMenuOpen();
		}
	}
	
	void HandleMenuClose(MenuWindow menu)
	{
		if (menu == EnoughCurrencyMenu)
			EnoughCurrencyMenuClose();
		else if (menu == NotEnoughCurrencyMenu)
		{
			NotEnoughCurrencyMenuClose();
		}
	}
	
	
	
	void CancelButtonClicked(Button button)
	{
		OnNothingBought();
	}
	
	#region  Enough Menu
	
	
	void EnoughCurrencyMenuOpen()
	{
		// Added on each open and removed in EnoughCurrencyMenuClose, so purchase successes are
		// heard only while this menu is shown.
		StoreManager.Instance.InAppPurchuaseSuccess += HandleInAppPurchuaseSuccess;
		// The item bought here: the item page's id, else the garage vehicle's unlock.
		if (CurrencyMenus.iapIDType != IAPItemID.none) currentIAP = CurrencyMenus.iapIDType; else IAPStoreData.vehiclesToIAPsMap.TryGetValue(vehicleType, out currentIAP);
		// The condition and the price display both follow the resolved id, so the shown cost and
		// the buy check refer to the same item.
		itemCurrencyCondition.itemID = currentIAP;
		unlockCarDisplayIAPCurrencyCount.itemID = currentIAP;
		unlockCarDisplayIAPCurrencyCount.Refresh();
		
		Debug.Log("EnoughCurrencyMenuOpen ");
		// The image and icon switching below runs only on the item-page or upgrade path; on the
		// vehicle path the images are left as they were.
		if(CurrencyMenus.iapIDType != IAP.IAPItemID.none){
			
			
			Debug.Log("currentGameItemID "+currentGameItemID.ToString());
			if( imagesParent != null)
			foreach(Transform child in imagesParent)
			{
				if(child.name == vehicleType.ToString())
				child.gameObject.SetActive(true);
				else
				child.gameObject.SetActive(false);
			}
			
			// Strips the "iap_" prefix to get a name to look up in Items; for example, an id named
			// iap_foo gives foo. If Items has no such member, the method returns before touching
			// listIcons.
			string itemTemVehicleName = CurrencyMenus.iapIDType.ToString().Replace("iap_", string.Empty);
			
			if ( !Enum.IsDefined(typeof(Items), itemTemVehicleName)) 
	            return;
		
			Items vehicleTypePicked = (Items)Enum.Parse(typeof(Items), itemTemVehicleName);
			
			
			foreach(GUIIconItem icon in listIcons)
			{
				
				if(vehicleTypePicked == icon.itemType)
				icon.gameObject.SetActiveRecursively(true);
				else
				{
				icon.gameObject.SetActiveRecursively(false);
				}
			}
			
		}
	}
	
	void HandleInAppPurchuaseSuccess(string obj)
	{
		
		// Closes only once the current item or its dependencies count as purchased, not on every
		// purchase.
		if (Store.Instance.ItemOrDependenciesPurchaseCheck(currentIAP))
		{
			MenuManager.Instance.CloseMenu(EnoughCurrencyMenu);
			OnSpecificGarageVehicleBought();
		}
	}

	/// <summary>
	/// Called on menu close and again from OnDestroy. Removing a handler that is not subscribed has
	/// no effect on a C# event.
	/// </summary>
	void EnoughCurrencyMenuClose()
	{
		if (StoreManager.Instance != null)
		{
			StoreManager.Instance.InAppPurchuaseSuccess -= HandleInAppPurchuaseSuccess;
		}
	}
	#endregion
	
	#region  Not-enough Menu
	
	void NotEnoughCurrencyMenuOpen()
	{
		StoreManager.Instance.CurrencyCountChanged += HandleCurrencyCountChanged;
		
		StoreManager.Instance.InAppPurchuaseSuccess +=NotEnoughCurrencyInAppSuccess;
		// The item page's or upgrade's id when set, else the vehicle's unlock, as in the enough
		// menu. The same order is repeated in HandleCurrencyCountChanged and
		// NotEnoughCurrencyInAppSuccess, so the three must stay matched.
		if (CurrencyMenus.iapIDType == IAPItemID.none && IAPStoreData.vehiclesToIAPsMap.TryGetValue(vehicleType, out currentIAP))
        {
            // Points the buy-coins IAP condition at the pack StoreManager returns for this item,
            // and points the cost display at the item itself.
            buyCoinsPackIAPCondition.itemID = StoreManager.Instance.GetLowestCurrencyPackAllowingToBuyItem(currentIAP);
            notEnoughCurrencyIAPCurrencyCount.itemID = currentIAP;
            notEnoughCurrencyIAPCurrencyCount.Refresh();
		}
		else
		{
        // Also reached when iapIDType is none but the vehicle is missing from the map; the pack
        // lookup and the display then get IAPItemID.none.
        buyCoinsPackIAPCondition.itemID = StoreManager.Instance.GetLowestCurrencyPackAllowingToBuyItem(CurrencyMenus.iapIDType);
		
        notEnoughCurrencyIAPCurrencyCount.itemID = CurrencyMenus.iapIDType;
        notEnoughCurrencyIAPCurrencyCount.Refresh();

		}
	}
		
	/// <summary>
	/// Swaps to the enough menu once a currency change makes the item affordable; the int argument
	/// is not read.
	/// </summary>
	void HandleCurrencyCountChanged(int obj)
	{
        if (CurrencyMenus.iapIDType == IAPItemID.none && IAPStoreData.vehiclesToIAPsMap.TryGetValue(vehicleType, out currentIAP))
        {
            if (StoreManager.Instance.CanAffordCurrencyPurchase(currentIAP))
            {
                MenuManager.Instance.CloseMenu(NotEnoughCurrencyMenu);
                MenuManager.Instance.OpenMenu(EnoughCurrencyMenu);
            }
        }
        else if (StoreManager.Instance.CanAffordCurrencyPurchase(CurrencyMenus.iapIDType))
        {
            MenuManager.Instance.CloseMenu(NotEnoughCurrencyMenu);
            MenuManager.Instance.OpenMenu(EnoughCurrencyMenu);
        }
	}
	
	void NotEnoughCurrencyMenuClose()
	{
		if (StoreManager.Instance != null)
		{
			StoreManager.Instance.InAppPurchuaseSuccess -=NotEnoughCurrencyInAppSuccess;
			StoreManager.Instance.CurrencyCountChanged -= HandleCurrencyCountChanged;
		}
	}
	#endregion
	
    
    
    /// <summary>
    /// Runs for any in-app purchase while the not-enough menu is open, so the string is ignored and
    /// the target item is checked instead. A pack that does not cover the item leaves the menu
    /// open. Here the event is raised before the close, the reverse of HandleInAppPurchuaseSuccess.
    /// </summary>
    void NotEnoughCurrencyInAppSuccess(string iapID)
    {
        if (CurrencyMenus.iapIDType == IAPItemID.none && IAPStoreData.vehiclesToIAPsMap.TryGetValue(vehicleType, out currentIAP))
        {
            if (Store.Instance.ItemOrDependenciesPurchaseCheck(currentIAP))
            {
                OnCurrencyPackContainingSpecificGarageVehicleBought();
                MenuManager.Instance.CloseMenu(NotEnoughCurrencyMenu);
            }
        }
        else if (Store.Instance.ItemOrDependenciesPurchaseCheck(CurrencyMenus.iapIDType))
        {
            OnCurrencyPackContainingSpecificGarageVehicleBought();
            MenuManager.Instance.CloseMenu(NotEnoughCurrencyMenu);
        }
    }

	
    /// <summary>
    /// Runs both close routines in case a menu is still open, then drops the MenuManager and
    /// cancel-button subscriptions made in Start. Each step skips a null singleton or button.
    /// </summary>
    void OnDestroy()
    {
        EnoughCurrencyMenuClose();
        NotEnoughCurrencyMenuClose();

        if (MenuManager.Instance != null)
        {
            MenuManager.Instance.MenuClose -= HandleMenuClose;
            MenuManager.Instance.MenuOpen -= HandleMenuOpen;
        }

        foreach (var cancelButton in transform.GetComponentsInChildren<CloseMenuCommand>())
        {
            if (cancelButton.GetComponent<Button>() != null)
            {
                cancelButton.GetComponent<Button>().ButtonUp -= CancelButtonClicked;
            }
        }
    }
	#endregion
}
