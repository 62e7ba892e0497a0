/*
 * Sets the stat bars whenever an item is shown or upgraded and that item is a gun. Each bar's x
 * scale takes the stat for the gun's level: accuracy, store power and rate of fire. The clip size
 * is written as text. It subscribes in Start and unsubscribes in OnDestroy.
 */
using UnityEngine;

public class GunsParameters : MonoBehaviour
{
	public GameObject accuracy;
	public GameObject firepower;
	public GameObject ammoReserve;
	
	public exSpriteFont clipSize;
	
	
	void Start()
	{
		PanelItems.eventShowedItem += ShowGunParameters;
		ShopCont.eventUpgradeItem += ShowGunParameters;
	}
	
	void OnDestroy()
	{
		PanelItems.eventShowedItem -= ShowGunParameters;
		ShopCont.eventUpgradeItem -= ShowGunParameters;
	}
	
	void ShowGunParameters(ItemGame itemGame)
	{
		Debug.Log("[Show Guns Parameters]");
		if(itemGame.itemType == ItemsType.Guns) 
		{
			WeaponStats stats = WeaponsDefinitions.GetWeaponStats(itemGame.item.ToString(), itemGame.level);
			accuracy.transform.localScale = new Vector3(stats.accuracy, 1, 1);
			firepower.transform.localScale = new Vector3(stats.storePower, 1, 1);
			ammoReserve.transform.localScale = new Vector3(stats.rateOfFire, 1, 1);
			clipSize.text = stats.clipSize.ToString();	
		}
	}
}
