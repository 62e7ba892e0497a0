/*
 * Shows an item's name and either its amount or its owned text, taken from ShopCont. It refreshes
 * on enable, when ShopCont reports this item bought, and after any successful in-app purchase.
 */
using UnityEngine;

public class GUIItem : MonoBehaviour
{
	public Items item = Items.GRIZZLY;
	
	public exSpriteFont nameGun;
	public exSpriteFont owned;
	
	public bool setAmount = false;
	
	void Start()
	{
		ShopCont.Instance.eventBoughtItem += 
			(boughtItem) =>
		{
			if(boughtItem.item == item)
			{
				ShowGUIItem();
			}
		};
		
        // Unsubscribed in OnDestroy, so the static event lets go of this component.
        PluginManager.PurchaseInappSucesfullEvent += HandlePluginManagerPurchaseInappSucesfullEvent;
	}

	void OnDestroy()
	{
		PluginManager.PurchaseInappSucesfullEvent -= HandlePluginManagerPurchaseInappSucesfullEvent;
	}
    
    private void HandlePluginManagerPurchaseInappSucesfullEvent (string value)
    {
        ShowGUIItem();
    }
    
	private void ShowPanel()
	{
		ShowGUIItem();
	}
	
	private void OnEnable()
	{
		ShowGUIItem();
	}
	
	public void ShowGUIItem()
	{
		if(owned != null)
		{
			// setAmount picks the amount text over the owned text. Labels left unset are skipped.
			if(setAmount) 
			{
				owned.text = ShopCont.Instance.GetAmount(item);	
			} 
			else
			{
				owned.text = ShopCont.Instance.GetOwnedText(item);	
			}
			
		}
		
		if(nameGun != null)
		{
			nameGun.text = ShopCont.Instance.GetGunNameText(item);
		}
	}
}
