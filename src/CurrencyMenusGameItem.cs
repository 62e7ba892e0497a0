/*
 * Runs the same enough/not-enough currency flow as CurrencyMenus, but for game items keyed by a
 * GameItemID. OpenCommon stores the id in the static gameItemIDType and opens the item menu by
 * name. The instance, hooked to MenuManager in Start, wires the price condition, the add-item
 * command and the cost displays to that id when its enough menu opens. While that menu is open, a
 * GameItemPurchased event closes it. While the not-enough menu is open, a currency change that
 * makes the item affordable swaps it for the enough menu. The menu name strings equal those in
 * CurrencyMenus.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Store = IAP.StoreManager;
using IAP;
public class CurrencyMenusGameItem : MonoBehaviour {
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
	public static VehicleType vehicleType = VehicleType.none;
	/// <summary>
	/// Set in this class only by OpenCommon and read by the handlers. While it is none,
	/// EnoughCurrencyMenuOpen skips all of its item setup.
	/// </summary>
	public static IAP.GameItemID gameItemIDType;
	
	public static event Action SpecificGarageVehicleBought;
	public static event Action CurrencyPackContainingSpecificGarageVehicleBought;
	public static event Action NothingBought;
	
	
	public static VehicleType vehicleToShowOnMissionList = VehicleType.none;
	
	
	public MenuWindow EnoughCurrencyMenu;
	public MenuWindow NotEnoughCurrencyMenu;
	
	public DisplayGameItemCurrencyCost notEnoughCurrencyIAPCurrencyCount;
	public UseCurrencyCommandWithPriceFromGameItem itemCurrencyCondition;
	
	public DisplayGameItemCurrencyCost unlockCarDisplayIAPCurrencyCount;
	
	public AddGameItemCommand addGameItemCommand;
	
	IAP.GameItemID currentGameItemID = GameItemID.none;
	
	public Transform imagesParent;
	
	
	public IAPCondition buyCoinsPackIAPCondition; // used for openning right IAP menu
	
	#region Open menus
	
	public List<GUIIconItem> listIcons;
	
	public static void OpenCommon(IAP.GameItemID iapID)
    {
		gameItemIDType = iapID;
		// from menu item pages
		
		Debug.Log("iapID 1 "+iapID.ToString());
		if(Store.Instance.CanAffordCurrencyPurchase(iapID))
			MenuManager.Instance.OpenMenu(CommonCurrencyItemEnoughMenu);
        else
            MenuManager.Instance.OpenMenu(CommonCurrencyItemNotEnoughMenu);
        
	}
	
	/// <summary>
	/// Decides by the vehicle's IAP unlock id rather than a game item, and leaves gameItemIDType
	/// unchanged.
	/// </summary>
	public static void OpenEndScreen(VehicleType vehicleType)
    {
        IAPItemID iapID;
		
		if (IAPStoreData.vehiclesToIAPsMap.TryGetValue(vehicleType, out iapID))
        {
            CurrencyMenusGameItem.vehicleType = vehicleType;
			// from end screen
			if (Store.Instance.CanAffordCurrencyPurchase(iapID))
				MenuManager.Instance.OpenMenu(EndScreenEnoughCurrencyMenuName);
			else
				MenuManager.Instance.OpenMenu(EndScreenNotEnoughCurrencyMenuName);
		}
	}
	
	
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
	/// Same wiring as CurrencyMenus.Start: the MenuManager events, every cancel button including
	/// those under inactive objects, and the icons under imagesParent.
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
		// Listens for game-item purchases rather than in-app purchase successes, and only while
		// this menu is open.
		StoreManager.Instance.GameItemPurchased += HandleGameItemPurchased;
		
		Debug.Log("EnoughCurrencyMenuOpen ");
		if(gameItemIDType != IAP.GameItemID.none){
			
			currentGameItemID = gameItemIDType;
			// The price condition, the command that grants the item and the cost display all get
			// the same id, so the item charged for is the item granted.
			itemCurrencyCondition.gameItemID = currentGameItemID;
			addGameItemCommand.itemID = currentGameItemID;
			unlockCarDisplayIAPCurrencyCount.GameItemID = currentGameItemID;
			Debug.Log("currentGameItemID "+currentGameItemID.ToString());
			if( imagesParent != null)
			foreach(Transform child in imagesParent)
			{
				if(child.name == vehicleType.ToString())
				child.gameObject.SetActive(true);
				else
				child.gameObject.SetActive(false);
			}
			
			// Strips "iap_" from the game item id's name to look it up in Items. With no such
			// member, the method returns and the icons stay as they were.
			if ( !Enum.IsDefined(typeof(Items), gameItemIDType.ToString().Replace("iap_", string.Empty))) 
	            return;
		
			Items vehicleTypePicked = (Items)Enum.Parse(typeof(Items), gameItemIDType.ToString().Replace("iap_", string.Empty));
			
			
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
	
	/// <summary>
	/// Closes on any game item purchase; the purchased id is not compared with currentGameItemID.
	/// </summary>
	void HandleGameItemPurchased(GameItemID obj)
	{
		MenuManager.Instance.CloseMenu(EnoughCurrencyMenu);
       Debug.Log("HandleGameItemPurchased");
	}

	void EnoughCurrencyMenuClose()
	{
		if (StoreManager.Instance != null)
		{
			StoreManager.Instance.GameItemPurchased -= HandleGameItemPurchased;
		}
	}
	#endregion
	
	#region  Not-enough Menu
	
	/// <summary>
	/// There is no vehicle fallback here: both the pack condition and the cost display use
	/// gameItemIDType.
	/// </summary>
	void NotEnoughCurrencyMenuOpen()
	{
		StoreManager.Instance.CurrencyCountChanged += HandleCurrencyCountChanged;
		
		StoreManager.Instance.InAppPurchuaseSuccess +=NotEnoughCurrencyInAppSuccess;
		
        buyCoinsPackIAPCondition.itemID = StoreManager.Instance.GetLowestCurrencyPackAllowingToBuyItem(gameItemIDType);
			
		notEnoughCurrencyIAPCurrencyCount.GameItemID = gameItemIDType;
	}
		
	/// <summary>
	/// Swaps to the enough menu when the item becomes affordable; the new count is not read.
	/// </summary>
	void HandleCurrencyCountChanged(int obj)
	{
            if (StoreManager.Instance.CanAffordCurrencyPurchase(gameItemIDType))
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
	
    
    
    void NotEnoughCurrencyInAppSuccess(string iapID)
    {
    }

	
    /// <summary>
    /// Removes every subscription this component can hold: the store handlers of both menu
    /// routines, the MenuManager handlers and the cancel-button handlers.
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
