/*
 * Runs the equip screen, where four tab buttons each open an equip sub-menu through MenuManager.
 * The open sub-menu's name, currentOpen, picks which SlideListManager and ManagerSlotsEquip the
 * Equip and UnEquip buttons act on. Equipping a gun, bait or item moves it from the slide list
 * into a slot panel of at most three and sets IsInEquipment in ShopCont. Truck parts are instead
 * switched on in place, with the rest of their group switched off, and the truck is redrawn. While
 * isOpen is set, Update decides each frame whether equip, unequip or neither is shown.
 * GetSlideManager also resets the isPanel flags and the equip sound, and Equip and Update depend
 * on that.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUIEquip : MonoBehaviour
{
	public Button guns;
	public Button bite;
	public Button items;
	public Button trucks;
	
	public Button equip;
	public Button unequip;
	
	/// <summary>
	/// Highlight sprites for the four tabs. DeactiveButtons hides all four, then the chosen tab's
	/// Show method shows its own.
	/// </summary>
	public GameObject butGunsOn;
	public GameObject butBiteOn;
	public GameObject butItemsOn;
	public GameObject butTrucksOn;
	
	public Transform parentGuns;
	public Transform parentItems;
	public Transform parentBite;
	
	public SlideListManager managerGuns;
	public SlideListManager managerBite;
	public SlideListManager managerItems;
	public SlideListManager managerTruck;
	
	
	
	private Vector3 buttonEquipInitPos;
	
	/// <summary>
	/// Slot panels looked up by itemsMode. GetCurrentSlots returns the first one whose mode matches
	/// the open tab.
	/// </summary>
	public List<ManagerSlotsEquip> listSlots;
	
	/// <summary>
	/// Name of the equip sub-menu now open. GetSlideManager maps it to a list manager, and
	/// DeactiveButtons closes it before the next tab opens.
	/// </summary>
	private string currentOpen = string.Empty;
	
	/// <summary>
	/// Update does nothing until ShowPanel sets this, and HidePanel clears it again.
	/// </summary>
	private bool isOpen = false;
	
	private ItemsMode currentOpenItemsMode;
	
	/// <summary>
	/// for set event correct
	/// </summary>
	private bool isPanelTruck = false;
	/// <summary>
	/// Every GetSlideManager call rewrites these flags so that exactly one matches currentOpen, and
	/// Update branches on them.
	/// </summary>
	private bool isPanelBite = false;
	private bool isPanelItems = false;
	private bool isPanelGuns = false;
	
	
	/// <summary>
	/// Assigned in Awake, so ItemEquipedCommand reaches this component through ins only after it
	/// has awoken.
	/// </summary>
	public static GUIEquip ins = null;
	
	void Awake()
	{
		Init();
		
		ins = this;
	}
	
	void Init()
	{
		
	}
	
	// Use this for initialization
	void Start ()
	{	
		guns.ButtonDown += 
			(obj) =>
		{
			ShowGuns();
		};
		
		bite.ButtonDown += 
			(obj) =>
		{
			ShowBite();
		};
		
		items.ButtonDown += 
			(obj) =>
		{
			ShowItems();
		};
		
		trucks.ButtonDown += 
			(obj) =>
		{
			ShowTruck();
		};
		
		equip.ButtonUp +=
			(obj) =>
		{
			Equip();
		};
		
		unequip.ButtonUp +=
			(obj) =>
		{
			UnEquip();
		};
		
		// When the menu named Equip closes, the sub-menu named by currentOpen is closed along with
		// it.
		MenuManager.Instance.MenuClose += 
			(MenuWindow menu) =>
		{
			if(menu.gameObject.name == "Equip")
			{
				MenuManager.Instance.CloseMenu(currentOpen, true);
			}	
		};
		
		// Captured once, so the show methods can return a button parked off screen to its scene
		// position.
		buttonEquipInitPos = equip.transform.localPosition;
	}
	
	private void Equip()
	{
		// Truck parts stay in the list and are toggled rather than slotted. The chosen part is
		// switched on and the others in its group are switched off. For example, DEFENCE_SPIKES
		// clears DEFENCE_FLAMETHROWER and DEFENCE_HIGH_VOLTAGE, and MEDIUM_WHEELS clears
		// MONSTER_WHEELS. A part outside these groups stays on next to the others.
		if(isPanelTruck)	//truck
		{
			GUIItem item = GetSlideManager().GetCurrentGUIItem();
			
			ItemGame itemG = ShopCont.Instance.FoundItem(item.item);
			
			if(itemG.itemType == ItemsType.TruckPart)
			{
				itemG.IsInEquipment = true;
				
				if(item.item == Items.DEFENCE_FLAMETHROWER)
				{
					ShopCont.Instance.FoundItem(Items.DEFENCE_HIGH_VOLTAGE).IsInEquipment = false;
					ShopCont.Instance.FoundItem(Items.DEFENCE_SPIKES).IsInEquipment = false;
				}
				else if(item.item == Items.DEFENCE_SPIKES)
				{
					ShopCont.Instance.FoundItem(Items.DEFENCE_HIGH_VOLTAGE).IsInEquipment = false;
					ShopCont.Instance.FoundItem(Items.DEFENCE_FLAMETHROWER).IsInEquipment = false;
				}
				else if(item.item == Items.DEFENCE_HIGH_VOLTAGE)
				{
					ShopCont.Instance.FoundItem(Items.DEFENCE_FLAMETHROWER).IsInEquipment = false;
					ShopCont.Instance.FoundItem(Items.DEFENCE_SPIKES).IsInEquipment = false;
				}
				else if(item.item == Items.SUPPORT_LVL1)
				{
					ShopCont.Instance.FoundItem(Items.SUPPORT_LVL2).IsInEquipment = false;
				}
				else if(item.item == Items.SUPPORT_LVL2)
				{
					ShopCont.Instance.FoundItem(Items.SUPPORT_LVL1).IsInEquipment = false;
				}
				else if(item.item == Items.FENCE_LVL_1)
				{
					ShopCont.Instance.FoundItem(Items.FENCE_LVL_2).IsInEquipment = false;
					ShopCont.Instance.FoundItem(Items.FENCE_LVL_3).IsInEquipment = false;
				}
				else if(item.item == Items.FENCE_LVL_2)
				{
					ShopCont.Instance.FoundItem(Items.FENCE_LVL_1).IsInEquipment = false;
					ShopCont.Instance.FoundItem(Items.FENCE_LVL_3).IsInEquipment = false;
				}
				else if(item.item == Items.FENCE_LVL_3)
				{
					ShopCont.Instance.FoundItem(Items.FENCE_LVL_1).IsInEquipment = false;
					ShopCont.Instance.FoundItem(Items.FENCE_LVL_2).IsInEquipment = false;
				}
				else if(item.item == Items.MEDIUM_WHEELS)
				{
					ShopCont.Instance.FoundItem(Items.MONSTER_WHEELS).IsInEquipment = false;
				}
				else if(item.item == Items.MONSTER_WHEELS)
				{
					ShopCont.Instance.FoundItem(Items.MEDIUM_WHEELS).IsInEquipment = false;
				}
				
				TrucksCont.Instance.ShowTruckInEquip();
			}
		}
		else //guns, items, bite
		{
			// With three items already slotted, pressing equip changes nothing.
			if(!GetCurrentSlots().IsFull())
			{
				GUIItem item = GetSlideManager().GetCurrentGUIItem();
				GetCurrentSlots().AddToPanel(item.item);
				// IsInEquipment must be set before RemoveFromList, because the rebuilt list skips
				// equipped non-truck items. In the other order the item just equipped would stay
				// listed.
				ShopCont.Instance.FoundItem(item.item).IsInEquipment = true;
				GetSlideManager().RemoveFromList(item);
			}
		}
			
			// Tutorial step, after any equip: each purchased unlock must match its item's equipped
			// state. When the first group matches on a gun, bait or item tab, the truck button is
			// highlighted; otherwise, when the second group matches, the tutorial is marked done.
			if(!GameData.WasTutorial)
			{
				// SLOT 1
				if(!isPanelTruck &&
					IAP.StoreManager.Instance.ItemPurchuaseCheck(IAP.IAPItemID.iap_unlock_car_11) == ShopCont.Instance.FoundItem(Items.ANGEL_KING).IsInEquipment
					&& IAP.StoreManager.Instance.ItemPurchuaseCheck(IAP.IAPItemID.iap_unlock_car_1) == ShopCont.Instance.FoundItem(Items.WOODPECKER).IsInEquipment
					&& IAP.StoreManager.Instance.ItemPurchuaseCheck(IAP.IAPItemID.iap_unlock_car_19) == ShopCont.Instance.FoundItem(Items.VETERAN).IsInEquipment
					)
				{
					SniperTutorialManager.Instance.SetEquipTruckButton();
				}
				// SLOT 2
				else if(
					IAP.StoreManager.Instance.ItemPurchuaseCheck(IAP.IAPItemID.iap_SUPPORT_LVL1) == ShopCont.Instance.FoundItem(Items.SUPPORT_LVL1).IsInEquipment
					&& IAP.StoreManager.Instance.ItemPurchuaseCheck(IAP.IAPItemID.iap_FENCE_LVL_1) == ShopCont.Instance.FoundItem(Items.FENCE_LVL_1).IsInEquipment
					)
				{
					// fix set button on normal possition
					SniperTutorialManager.Instance.BackupEquipTruckButton();
					
					GameData.WasTutorial = true;
					
					MenuManager.Instance.OpenMenu("CommonTutorial6");
					
					// We hide truck because item bought is ready in equip menu, but truck is visible and not equiped. Correct game state.
					TrucksCont.Instance.HideTruck();
				}
			}
	}
	
	public void UnEquip()
	{
		UnEquip(GetSlideManager().GetCurrentGUIItem());
	}
	
	public void UnEquip(GameObject itemObject)
	{
		GUIItem item = itemObject.GetComponent<GUIItem>();
		UnEquip(item);
	}
	
	public void UnEquip(GUIItem item)
	{
		ItemGame itemGame = ShopCont.Instance.FoundItem(item.item);
		// On the truck tab, a part is switched off in place. Any other item type opens that type's
		// tab instead.
		if(isPanelTruck)
		{	
			if(itemGame.itemType == ItemsType.TruckPart)
			{
				itemGame.IsInEquipment = false;						
				TrucksCont.Instance.ShowTruckInEquip();
			}
			else if(itemGame.itemType != ItemsType.TruckPart)
			{
				ShowProperPanel(itemGame.itemType);
			}			
		}
		else
		{
			if(GetCurrentSlots() != null)
			{
				// If the item is not in the open tab's slots, for example when a slot button of
				// another category is pressed, nothing is removed and the tab for the item's type
				// opens instead.
				if(GetCurrentSlots().RemoveFromPanel(item.item))
				{
					// The flag is cleared before AddToList so that the rebuilt list includes the
					// item again.
					ShopCont.Instance.FoundItem(item.item).IsInEquipment = false;
					GetSlideManager().AddToList();
				}
				else //remove events button
				{
					ShowProperPanel(itemGame.itemType);
				}
			}
			else //remove events button
			{
				ShowProperPanel(itemGame.itemType);
			}
		}
	}
	
	/// <summary>
	/// Any type other than Guns, Bait and Items opens the truck tab, TruckPart included.
	/// </summary>
	public void ShowProperPanel(ItemsType itemType)
	{
		if(itemType == ItemsType.Guns)
		{
			ShowGuns();
		}
		else if(itemType == ItemsType.Bait)
		{
			ShowBite();
		}
		else if(itemType == ItemsType.Items)
		{
			ShowItems();
		}	
		else 
		{
			ShowTruck();
		}
	}
	
	/// <summary>
	/// Opening the equip screen always starts on the guns tab and draws the truck.
	/// </summary>
	private void ShowPanel()
	{
		isOpen = true;
		
		ShowGuns();
		TrucksCont.Instance.ShowTruckInEquip();
	}
	
	/// <summary>
	/// Closes the previous tab's sub-menu while currentOpen still names it. The caller then sets
	/// the new name, so only one sub-menu is open at a time.
	/// </summary>
	private void DeactiveButtons()
	{
		Kit.HideExSprite(butGunsOn);
		Kit.HideExSprite(butBiteOn);
		Kit.HideExSprite(butItemsOn);
		Kit.HideExSprite(butTrucksOn);
		
		MenuManager.Instance.CloseMenu(currentOpen, true);
	}
	
	private void ShowGuns()
	{
		// Each Show method sets isPanelTruck, currentOpen and currentOpenItemsMode together.
		// GetSlideManager and GetCurrentSlots read these values.
		isPanelTruck = false;
		DeactiveButtons();
		Kit.ShowExSprite(butGunsOn);
		
		currentOpen = "EquipGuns";
		MenuManager.Instance.OpenMenu(currentOpen, true);
		currentOpenItemsMode = ItemsMode.Guns;
	}	
	
	private void ShowBite()
	{
		isPanelTruck = false;
		DeactiveButtons();
		Kit.ShowExSprite(butBiteOn);
		
		currentOpen = "EquipBite";
		MenuManager.Instance.OpenMenu(currentOpen, true);
		currentOpenItemsMode = ItemsMode.Bites;
	}
	
	private void ShowItems()
	{
		isPanelTruck = false;
		DeactiveButtons();
		Kit.ShowExSprite(butItemsOn);
		
		currentOpen = "EquipItems";
		MenuManager.Instance.OpenMenu(currentOpen, true);
		currentOpenItemsMode = ItemsMode.Items;
	}
	
	private void ShowTruck()
	{
		isPanelTruck = true;
		DeactiveButtons();
		Kit.ShowExSprite(butTrucksOn);
		
		currentOpen = "EquipTruck";
		MenuManager.Instance.OpenMenu(currentOpen, true);
		currentOpenItemsMode = ItemsMode.Truck;
	}
	
	/// <summary>
	/// Besides returning the list manager, this sets the equip button's sound: the install sound on
	/// the truck tab, the equip sound otherwise. It also resets the isPanel flags. It returns null
	/// when currentOpen names none of the four sub-menus, as happens before any tab is shown.
	/// </summary>
	private SlideListManager GetSlideManager()
	{
		if(currentOpen == "EquipGuns")
		{
			//Direct links between scripts cause ref missing errors on custom scene,
			//so the sound is set through GetComponent at runtime
			equip.GetComponent<ButtonSound>().sound = Sound.DeadForestEquip;
						
			//for set even correct
			isPanelTruck = isPanelBite = isPanelItems = false;
			isPanelGuns = true;		
			
			return managerGuns;		
		}
		else if(currentOpen == "EquipBite")
		{
			equip.GetComponent<ButtonSound>().sound = Sound.DeadForestEquip;
			
			isPanelTruck = isPanelGuns = isPanelItems = false;
			isPanelBite = true;
			
			return managerBite;
		}
		else if(currentOpen == "EquipItems")
		{
			equip.GetComponent<ButtonSound>().sound = Sound.DeadForestEquip;
			
			isPanelTruck = isPanelGuns = isPanelBite = false;
			isPanelItems = true;
			
			return managerItems;
		}
		else if(currentOpen == "EquipTruck")
		{
			equip.GetComponent<ButtonSound>().sound = Sound.PickupPartInstall;
	
			//only for get current element - becase its SlideListManager
			isPanelItems = isPanelGuns = isPanelBite = false;
			isPanelTruck = true;
				
			return managerTruck;		
		}
		
		return null;
	}
		
	/// <summary>
	/// Returns null when no slot panel has the open tab's mode. Update and UnEquip check for that
	/// case.
	/// </summary>
	private ManagerSlotsEquip GetCurrentSlots()
	{
		foreach (ManagerSlotsEquip slot in listSlots)
		{
			if(slot.itemsMode == currentOpenItemsMode)
			{
				return slot;
			}
		}
		
		return null;
	}
	
	private void HidePanel()
	{
		isOpen = false;
		
		TrucksCont.Instance.HideTruck();
	}
	
	/// <summary>
	/// Hidden buttons are parked 1000 units up in world space instead of being deactivated. Equip
	/// and unequip share the one saved local position, so at most one of them is visible.
	/// </summary>
	private void ShowEquipButton()
	{
		equip.transform.localPosition = buttonEquipInitPos;
		unequip.transform.position = Vector3.up * 1000;
	}
	
	private void HideEquipandUnequipButtons()
	{
		equip.transform.position = Vector3.up * 1000;
		unequip.transform.position = Vector3.up * 1000;
	}
	
	private void ShowUnequipButton()
	{
		unequip.transform.localPosition = buttonEquipInitPos;
		equip.transform.position = Vector3.up * 1000;
	}
	
	/// <summary>
	/// A non-truck item leaves the buttons as they are. An equipped part shows unequip, and any
	/// other part shows equip.
	/// </summary>
	private void PanelTruckHandle(Items item, bool isBought)
	{
		ItemGame itemG = ShopCont.Instance.FoundItem(item);
		
		if(itemG.itemType != ItemsType.TruckPart)
		{
			return ;
		}
		
		if(	itemG.IsInEquipment)
		{
			ShowUnequipButton();
		}
		else
		{
			ShowEquipButton();
		}
	}
	
	/// <summary>
	/// The first matching rule wins. Both buttons hide when there is no list or no current item, or
	/// when a non-truck tab has no slot panel or its slots are full.
	/// </summary>
	void Update()
	{
		if(!isOpen)
		{
			return ;
		}
		
		if(GetSlideManager() == null)
		{
			HideEquipandUnequipButtons();
		}
		else if( GetSlideManager().GetCurrentGUIItem() == null || 
				(!isPanelTruck && GetCurrentSlots() == null) || (!isPanelTruck && GetCurrentSlots().IsFull()))
		{
			HideEquipandUnequipButtons();
		}
		
		else if(isPanelGuns) 
		{
			GUIItem item = GetSlideManager().GetCurrentGUIItem();
			
			IAP.IAPItemID weaponUpgradesItemId = default(IAP.IAPItemID);
			IAP.IAPItemID itemIap;
			int level = 0;
			// The item's name must also be a VehicleType name, otherwise Enum.Parse throws.
			VehicleType tipVehicleType = (VehicleType) System.Enum.Parse(typeof(VehicleType), item.item.ToString());
			if (IAP.IAPStoreData.vehiclesToIAPsMap.TryGetValue(tipVehicleType, out weaponUpgradesItemId))
			{
				// Upgrade ids are built by replacing "unlock" with "upgrade" in the mapped id's
				// name and adding _1 to _5. The loop stops at the first id not purchased, and
				// every built name must exist in IAPItemID.
				string weaponUpgradesItemTrailName = weaponUpgradesItemId.ToString().Replace("unlock", "upgrade");
				
				for (int i = 1; i < 6; i++)
				{
					itemIap = (IAP.IAPItemID) System.Enum.Parse(typeof(IAP.IAPItemID), weaponUpgradesItemTrailName + "_" + i.ToString());
					
					if (IAP.StoreManager.Instance.ItemPurchuaseCheck(itemIap))
					{
						continue;
					}
						
					level = i;
					itemIap = (IAP.IAPItemID) System.Enum.Parse(typeof(IAP.IAPItemID), weaponUpgradesItemTrailName + "_" + level.ToString());
					break;
				}
			}
			
			// Equip is shown only when the mapped id or its dependencies are purchased. A gun
			// missing from the map keeps the default id value.
			bool itemDependenciesAlreadyBought = IAP.StoreManager.Instance.ItemOrDependenciesPurchaseCheck(weaponUpgradesItemId);
			if (itemDependenciesAlreadyBought)
			{
				ShowEquipButton();
			}
			else
			{
				HideEquipandUnequipButtons();
			}
		}
		else if(isPanelBite)
		{
			GUIItem item = GetSlideManager().GetCurrentGUIItem();
			// The item's name must parse as a GameItemID. Equip shows when the store count or the
			// ShopCont amount is above zero.
			object baitTest = System.Enum.Parse(typeof(IAP.GameItemID), item.item.ToString());
			if(baitTest != null)
			{
				IAP.GameItemID bait = (IAP.GameItemID) baitTest;
				bool shouldSetButton = false;
				if(IAP.StoreManager.Instance.GetGameItemCount(bait) > 0 || ShopCont.Instance.FoundItem(item.item).amount > 0)
				{
					shouldSetButton = true;
				}
				if(shouldSetButton)
			    {
					ShowEquipButton();
			    }
			    else
			    {
					HideEquipandUnequipButtons();
			    }
			}				
		}
		else if(isPanelItems)
		{
			GUIItem item = GetSlideManager().GetCurrentGUIItem();
			
			
			object gameItemTest = System.Enum.Parse(typeof(IAP.GameItemID), item.item.ToString());
			if(gameItemTest != null)
			{
				IAP.GameItemID gameItem = (IAP.GameItemID) gameItemTest;
				bool shouldSetButton = false;
				if(IAP.StoreManager.Instance.GetGameItemCount(gameItem) > 0 || ShopCont.Instance.FoundItem(item.item).amount > 0)
				{
					shouldSetButton = true;
				}
				if(shouldSetButton)
			    {
					ShowEquipButton();
			    }
			    else
			    {
					HideEquipandUnequipButtons();
			    }
			}
		}
		else if(isPanelTruck)
		{
			GUIItem item = GetSlideManager().GetCurrentGUIItem();
			// The truck part's IAP id is its item name with "iap_" put in front.
			object iapItemTry = System.Enum.Parse(typeof(IAP.IAPItemID), "iap_" + item.item.ToString());
			if(iapItemTry != null)
			{
				IAP.IAPItemID iapItem = (IAP.IAPItemID) iapItemTry;
				bool itemBought = IAP.StoreManager.Instance.ItemOrDependenciesPurchaseCheck(iapItem);
				PanelTruckHandle(item.item, itemBought);
			}
			
		}
	}
}
