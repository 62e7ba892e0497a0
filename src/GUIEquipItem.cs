/*
 * Fills two labels with the item's amount text and gun name from ShopCont whenever
 * ShowGUIEquipItem runs.
 */
using UnityEngine;

public class GUIEquipItem : MonoBehaviour
{
	public Items itemType = Items.GRIZZLY;
	
	public exSpriteFont nameGun;
	public exSpriteFont owned;

	private void ShowPanel()
	{
		ShowGUIEquipItem();
	}
	
	public void ShowGUIEquipItem()
	{
		owned.text = ShopCont.Instance.GetAmount(itemType);	
		nameGun.text = ShopCont.Instance.GetGunNameText(itemType);
	}
}
