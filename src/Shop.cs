/*
 * Controls the shop's four tabs through their buttons. A tab button first turns off all four
 * highlights and closes the menu recorded in currentOpen. It then lights its own highlight, stores
 * its menu name in currentOpen and opens that menu through MenuManager, and finally shows or hides
 * the truck. currentOpen also lets HandleMenuClose show the truck again when certain menus close
 * while the truck tab is current. Handlers added in Start are removed in OnDestroy.
 */
using System;
using UnityEngine;
using ParkingGame;

public class Shop : MonoBehaviour
{
	
	public Button guns;
	public Button bite;
	public Button items;
	public Button trucks;

	public GameObject butGunsOn;
	public GameObject butBiteOn;
	public GameObject butItemsOn;
	public GameObject butTrucksOn;


	/// <summary>
	/// Holds the menu name of the current tab, one of the four Store names that HidePanel closes.
	/// </summary>
	private string currentOpen = string.Empty;

	void Start()
	{
		guns.ButtonDown += HandleShowGunsButtonDown;
		bite.ButtonDown += HandleShowBiteButtonDown;
		items.ButtonDown += HandleShowItemsButtonDown;
		trucks.ButtonDown += HandleShowTruckButtonDown;
		MenuManager.Instance.MenuClose += HandleMenuClose;
	}

	private void HandleShowGunsButtonDown (Button obj)
	{
		ShowGuns(false);
	}
	private void HandleShowBiteButtonDown (Button obj)
	{
		ShowBite(false);
	}
	private void HandleShowItemsButtonDown (Button obj)
	{
		ShowItems(false);
	}
	private void HandleShowTruckButtonDown (Button obj)
	{
		ShowTruck(false);
	}
	private void OnDestroy()
	{
		MenuManager.Instance.MenuClose -= HandleMenuClose;
		guns.ButtonDown -= HandleShowGunsButtonDown;
		bite.ButtonDown -= HandleShowBiteButtonDown;
		items.ButtonDown -= HandleShowItemsButtonDown;
		trucks.ButtonDown -= HandleShowTruckButtonDown;
	}

	void HandleMenuClose (MenuWindow menu)
	{
		// Acts only while the truck tab is current. The four currency menus and any CommonTutorial
		// menu except CommonTutorial6 show the truck again; for example, CommonTutorial3 does and
		// CommonTutorial6 does not.
		if(currentOpen == "StoreTruck")
		{						        
			if(menu.name == "CommonCurrencyItemEnoughMenu")
			{ 
				TrucksCont.Instance.ShowTruck();
			}                    
			else if(menu.name == "CommonCurrencyItemNotEnoughMenu")
			{ 
				TrucksCont.Instance.ShowTruck();
			}
			else if(menu.name == "CommonCurrencyEnoughMenu")
			{ 
				TrucksCont.Instance.ShowTruck();
			}
			else if(menu.name == "CommonCurrencyNotEnoughMenu")
			{ 
				TrucksCont.Instance.ShowTruck();
			}
			else if(menu.name != "CommonTutorial6" && menu.name.StartsWith("CommonTutorial"))
			{ 
				TrucksCont.Instance.ShowTruck();
			}
		}                
	}
	
	
	private void ShowPanel()
	{
		Debug.Log("[ShowPanel] SHOOOOOOOPPPPP");
		// Opens the guns tab with animation as the default view.
		ShowGuns(false);
	}
	
	private void HidePanel()
	{
		// Hides the truck and closes all four store menus by name, whatever currentOpen holds.
		TrucksCont.Instance.HideTruck();
		MenuManager.Instance.CloseMenu("StoreBite");
		MenuManager.Instance.CloseMenu("StoreGuns");
		MenuManager.Instance.CloseMenu("StoreItems");
		MenuManager.Instance.CloseMenu("StoreTruck");
	}

	private void DeactiveButtons()
	{
		Kit.HideExSprite(butGunsOn);
		Kit.HideExSprite(butBiteOn);
		Kit.HideExSprite(butItemsOn);
		Kit.HideExSprite(butTrucksOn);
		// currentOpen still names the previous tab here, because the callers overwrite it only
		// after this call.
		MenuManager.Instance.CloseMenu(currentOpen, true);
	}

	private void ShowGuns(bool immediately)
	{
		DeactiveButtons();
		Kit.ShowExSprite(butGunsOn);
		// Must be set before OpenSubPanel, which opens the menu by this name.
		currentOpen = "StoreGuns";
		OpenSubPanel(immediately);
		TrucksCont.Instance.HideTruck();
	}

	private void ShowBite(bool immediately)
	{
		DeactiveButtons();
		Kit.ShowExSprite(butBiteOn);
		currentOpen = "StoreBite";
		OpenSubPanel(immediately);
		TrucksCont.Instance.HideTruck();
	}

	private void ShowItems(bool immediately)
	{
		DeactiveButtons();
		Kit.ShowExSprite(butItemsOn);
		currentOpen = "StoreItems";
		OpenSubPanel(immediately);
		TrucksCont.Instance.HideTruck();
	}

	private void ShowTruck(bool immediately)
	{
		DeactiveButtons();
		Kit.ShowExSprite(butTrucksOn);
		currentOpen = "StoreTruck";
		OpenSubPanel(immediately);
		// Only the truck tab shows the truck; the other three hide it after opening their menu.
		TrucksCont.Instance.ShowTruck();
	}

	/// <summary>
	/// Открывает текущую под панель магазина
	/// </summary>
	/// <param name="immediately">Если true, то панель будет открыта без анимации</param>
	private void OpenSubPanel(bool immediately)
	{
		// Every call shown here passes false, so the animated OpenMenu path is the one these tabs
		// use.
		if(!immediately)
		{
			MenuManager.Instance.OpenMenu(currentOpen, true);
		}
		else
		{
			MenuManager.Instance.GetMenu(currentOpen).OpenImmediate();
		}
	}
}
