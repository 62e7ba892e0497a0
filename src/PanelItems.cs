/*
 * Fills the shop's item detail panel for the current SlideList element. It shows the matching icon
 * and writes the name, description and owned texts from ShopCont. It records the item in
 * currentItemToBuy, decides whether the buy or upgrade button appears, and then raises
 * eventShowedItem. Focus changes, purchases and a per-frame check in Update go through
 * ShowItemIfOpen, so they act only while isOpen is set. Upgrade events call ShowItem directly,
 * open or not. lastShownItem remembers the element so that reopening or a purchase redraws it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ParkingGame;
using TMPro;


public class PanelItems : MonoBehaviour
{
	public exSpriteFont nameGun;
	public exSpriteFont owned;
	public exSpriteFont amount;
	public TextMeshPro description;

	public Transform parentItem;
	public List<GUIIconItem> listIconsGuns;

	
	public SlideList slideList;
	private ListElement lastShownItem;
	private bool isOpen;

	/// <summary>
	/// Static, so subscribers hear about items shown by any PanelItems instance.
	/// </summary>
	public static event Action<ItemGame> eventShowedItem;
	public void OnItemShowed(ItemGame item)
	{
		if (eventShowedItem != null)
		{
			eventShowedItem(item);
		}
	}

	/// <summary>
	/// Static and overwritten on every ShowItem, so it holds the most recently shown item across
	/// all instances.
	/// </summary>
	public static Items currentItemToBuy;

	public GameObject buttonBuy;
	public GameObject buttonUpgrade;

	public void Awake()
	{
		CreateListItemIcons();
	}

	public void Start()
	{
		slideList.FocusChange += (element) => {
			if(slideList.elements.Count > 0) {
				ShowItemIfOpen(element);
			}
		};
		// Redraws the last shown element after a purchase so the owned text and buttons reflect
		// it.
		ShopCont.Instance.eventBoughtItem += obj => ShowItemIfOpen(lastShownItem);
		ShopCont.eventUpgradeItem += ShowItem;
	}

	void OnDestroy()
	{
		ShopCont.eventUpgradeItem -= ShowItem;
	}

	private void ShowPanel()
	{
		isOpen = true;
		if(slideList.elements.Count > 0)
		{
			ShowItemIfOpen(lastShownItem);
		}
	}

	private void HidePanel()
	{
		isOpen = false;
	}


	private void ShowItemIfOpen(ListElement element)
	{
		if(isOpen)
		{
			ShowItems(element);
		}
	}

	private void CreateListItemIcons()
	{
		if(parentItem!=null)
		{
			// Before the tutorial is done, only four item types keep their icons; the rest are
			// deactivated and left out of the list, so ShowMidlePanel never turns them back on.
			if(GameData.WasTutorial)
			{
				foreach(GUIIconItem guiIconItem in parentItem.GetComponentsInChildren(typeof(GUIIconItem)))
				{
					listIconsGuns.Add(guiIconItem);
				}
			}
			else
			{
				foreach(GUIIconItem guiIconItem in parentItem.GetComponentsInChildren(typeof(GUIIconItem)))
				{
					if(guiIconItem.itemType!=Items.WOODPECKER&&guiIconItem.itemType!=Items.VETERAN
						&&guiIconItem.itemType!=Items.MEATBOX&&guiIconItem.itemType!=Items.HEALTHSMALL)
					{
						guiIconItem.gameObject.SetActiveRecursively(false);
					}
					else
					{
						listIconsGuns.Add(guiIconItem);
					}
				}
			}
		}
	}


	private void ShowItems(ListElement element)
	{
		if(slideList.elements.Count > 0)
		{
			// A null element, such as lastShownItem before anything was shown, is ignored and
			// leaves lastShownItem unchanged.
			if (element == null)
			{
				return;
			}
			ShowMidlePanel(element.GetComponent<GUIItem>());
			lastShownItem = element;
		}
	}

	private void ShowMidlePanel(GUIItem guiItem)
	{
		foreach(GUIIconItem icon in listIconsGuns)
		{
			if(guiItem.item==icon.itemType)
			{
				icon.gameObject.SetActiveRecursively(true);
			}
			else
			{
				icon.gameObject.SetActiveRecursively(false);
			}
		}
		ShowItem(ShopCont.Instance.FoundItem(guiItem.item));
	}
	
	private void ShowItem(ItemGame itemObj)
	{
		if (nameGun != null) {
			nameGun.text = ShopCont.Instance.GetGunNameText (itemObj.item);
		}
		if (description != null) {
			description.text = ShopCont.Instance.GetDescriptionText (itemObj.item);
		}
		if (owned != null) {
			owned.text = ShopCont.Instance.GetOwnedText (itemObj.item);
		}
		
		if (amount != null) {
			amount.text = string.Empty;
		}

		PanelItems.currentItemToBuy = itemObj.item;

		if(buttonUpgrade!=null)
		{
			buttonUpgrade.gameObject.SetActive(false);
		}
		if(buttonBuy!=null)
		{
			buttonBuy.gameObject.SetActive(false);
		}
		if(itemObj.itemType == ItemsType.Guns)
		{
			IAP.IAPItemID targetIAP = IAP.IAPItemID.none;			
			IAP.IAPItemID currentIAPUpgrade = IAP.IAPItemID.none;
			int currentUpgradeResult = 0;
			
			// Each gun item needs a VehicleType member with the same name, or Enum.Parse throws.
			var myEnum = (VehicleType)System.Enum.Parse(typeof(VehicleType), itemObj.item.ToString() );
			
			if (IAP.IAPStoreData.vehiclesToIAPsMap.TryGetValue(myEnum, out targetIAP))
			{
				// The unlock ID's name with unlock replaced by upgrade forms the stem of the
				// upgrade IDs; for example, unlock_x gives upgrade_x_1 through upgrade_x_5.
				string upgradeIAPFirstChars = targetIAP.ToString().Replace("unlock", "upgrade");
				
				// Tries levels 1 to 5 and stops at the first one not purchased; if all five are
				// bought, currentUpgradeResult stays 0.
				for (int candidateIndex = 1; candidateIndex < 6; candidateIndex++)
				{
					currentIAPUpgrade = (IAP.IAPItemID)System.Enum.Parse(typeof(IAP.IAPItemID), upgradeIAPFirstChars + "_" + candidateIndex);
					
					if (IAP.StoreManager.Instance.ItemPurchuaseCheck(currentIAPUpgrade)) { continue; } // if purchuased; don't analyse this;
					
					// save index and exit upgrade search;
					currentUpgradeResult = candidateIndex;
					currentIAPUpgrade = (IAP.IAPItemID)System.Enum.Parse(typeof(IAP.IAPItemID), upgradeIAPFirstChars + "_" + currentUpgradeResult);
					break;
				}
			}
			// Buy wins over upgrade. Upgrade shows only when the gun or its dependencies are owned
			// and the next level is 1 to 4: with levels 1–3 bought the result is 4 and Upgrade
			// shows, with 1–4 bought it is 5 and neither shows.
			if (IAP.StoreManager.Instance.ItemOrDependenciesPurchaseCheck(targetIAP) == false )
			{
				buttonBuy.gameObject.SetActive (true);
			}
			else if(currentUpgradeResult > 0 && currentUpgradeResult<5 && (itemObj.itemType == ItemsType.Guns) && buttonUpgrade!=null)
			{
				buttonUpgrade.gameObject.SetActive(true);
			}
		}
		else if(itemObj.itemType == ItemsType.Bait || itemObj.itemType == ItemsType.Items)
		{
			// Bait and plain items need an IAPItemID named iap_ followed by the item name, or
			// Enum.Parse throws; when it exists, Buy is shown without a purchase check.
			object result = System.Enum.Parse(typeof(IAP.IAPItemID), "iap_"+itemObj.item.ToString() );
			
			if(result != null)
			{
				buttonBuy.gameObject.SetActive(true);
			}

			// This also requires a GameItemID with the item's exact name, or the parse throws; the
			// owned text is then written again.
			object result1 = System.Enum.Parse(typeof(IAP.GameItemID),itemObj.item.ToString());
			owned.text = ShopCont.Instance.GetOwnedText (itemObj.item);

		}
		else
		{
			// Any other type uses the same iap_ name but shows Buy only while neither the item nor
			// its dependencies are purchased.
			object result = System.Enum.Parse(typeof(IAP.IAPItemID), "iap_"+itemObj.item.ToString() );
			
			if(result != null)
			{
				IAP.IAPItemID IAPTarget = (IAP.IAPItemID)result;
				
				if (IAP.StoreManager.Instance.ItemOrDependenciesPurchaseCheck(IAPTarget) == false )
				{
					buttonBuy.gameObject.SetActive (true);
				}
			}
		}
		// Raised last, after the texts, currentItemToBuy and the buttons are set.
		OnItemShowed(itemObj);
	}	
	
	void Update()
	{
		if(slideList.elements.Count<=0)
		{
			return;
		}
		if(!isOpen)
		{
			return;
		}
		// The element index is made non-negative with Abs and clamped into range; for example, -7
		// with 5 elements becomes 7, clamped to 4. A change from currentOpen redraws the panel.
		if(currentOpen!=slideList.elements[Mathf.Clamp(Mathf.Abs(slideList.CalculateCurrentElement()),0,slideList.elements.Count-1)])
		{
			currentOpen = slideList.elements[Mathf.Clamp(Mathf.Abs(slideList.CalculateCurrentElement()),0,slideList.elements.Count-1)];
			ShowItemIfOpen(currentOpen);
		}
	}
	/// <summary>
	/// Only Update writes this, separate from lastShownItem.
	/// </summary>
	private ListElement currentOpen;
}
