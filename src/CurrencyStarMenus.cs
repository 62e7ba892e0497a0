/*
 * When its enough-currency window opens, shows only the survival area images whose arena matches
 * Survival.Ins.currentArea. Start subscribes to MenuManager's open and close events and collects
 * the SurvivalImages under imagesParent into listIcons.
 */
using UnityEngine;
using System.Collections.Generic;
using Store = IAP.StoreManager;
using IAP;
public class CurrencyStarMenus : MonoBehaviour {

	public MenuWindow EnoughCurrencyMenu;
	public MenuWindow NotEnoughCurrencyMenu;

	
	public Transform imagesParent;
	public exSpriteFont areaName;
	public Button buyButton;
	
	#region Core vehicle unlock
	
	void Start()
	{
		MenuManager.Instance.MenuOpen += HandleMenuOpen;
		MenuManager.Instance.MenuClose += HandleMenuClose;
		
		buyButton.ButtonUp += buyButtonHandleButtonUp;
		
		
		if( imagesParent != null)
		foreach(var icon in imagesParent.GetComponentsInChildren(typeof(SurvivalImages))){
			listIcons.Add((SurvivalImages)icon);
		}
	}

	void buyButtonHandleButtonUp (Button obj)
	{
	}
	
	void HandleMenuOpen(MenuWindow menu)
	{
		if (menu == EnoughCurrencyMenu)
			EnoughCurrencyMenuOpen();
	}
	

	
	#region  Enough Menu
	
	
	void EnoughCurrencyMenuOpen()
	{
		// Each icon is switched on or off together with its children, so only the current area's
		// images stay visible.
		foreach(SurvivalImages icon in listIcons)
	{

		if(Survival.Ins.currentArea == icon.arena)
		icon.gameObject.SetActiveRecursively(true);
		else
		{
			icon.gameObject.SetActiveRecursively(false);
		}
	}
	}
	
	public List<SurvivalImages> listIcons;
	

	#endregion

    
	void HandleMenuClose(MenuWindow obj)
	{
	}
	
	#endregion
}
