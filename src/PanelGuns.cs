/*
 * Shows details for whichever gun the SlideList focuses. On each focus change it activates only
 * the matching icon under parentGuns. It then fills the name, description and price texts from
 * ShopCont's item record. Icons are collected in Start before the subscription, and the first
 * element is shown at once so the panel starts filled.
 */
using System.Collections.Generic;
using UnityEngine;
using ParkingGame;

public class PanelGuns : MonoBehaviour
{
	public exSpriteFont nameGun;
	public exSpriteFont describeGun;
	public exSpriteFont price;
	public Transform parentGuns;
	public List<GUIIconItem> listIconsGuns;
	public SlideList slideList;
	
	void Awake()
	{
	}

	void Start()
	{
		CreateListIconsGuns();
		slideList.FocusChange += HandleFocusChange;
		if(slideList.elements.Count > 0)
		{
			HandleFocusChange(slideList.elements[0]);
		}
	}

	private void HandleFocusChange (ListElement element)
	{
		if(slideList.elements.Count > 0)
		{
			ShowGunLayout(element.GetComponent<GUIItem>());
		}
	}

	private void CreateListIconsGuns()
	{
		// This non-generic overload returns Component[] and the foreach casts each entry to
		// GUIIconItem; found icons are appended to whatever the list already holds.
		foreach(GUIIconItem guiIconItem in parentGuns.GetComponentsInChildren(typeof(GUIIconItem)))
		{
			listIconsGuns.Add(guiIconItem);
		}
	}



	private void ShowGun(Items gun)
	{
		foreach(GUIIconItem icon in listIconsGuns)
		{
			// Exactly the matching icon stays active; every other collected icon and its children
			// are deactivated.
			if(gun==icon.itemType)
			{
				icon.gameObject.SetActiveRecursively(true);
			}
			else
			{
				icon.gameObject.SetActiveRecursively(false);
			}
		}
	}


	public void ShowGunLayout(GUIItem item)
	{
		ShowGun(item.item);
		ItemGame itemObj = ShopCont.Instance.FoundItem(item.item);
		nameGun.text = itemObj.name;
		describeGun.text = itemObj.description;

		price.text = itemObj.price.ToString();
	}
}
