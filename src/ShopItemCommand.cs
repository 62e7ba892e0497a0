using UnityEngine;

/// <summary>
/// On the store's buy and upgrade buttons: buys, or with upgrade set upgrades, the item the store's
/// slide list has in focus (PanelItems.currentItemToBuy).
/// </summary>
public class ShopItemCommand : ButtonCommand
{
	public bool upgrade;

	protected override void HandlePressed(Button button)
	{
		base.HandlePressed(button);
		if (upgrade)
			ShopCont.Instance.Upgrade();
		else
			ShopCont.Instance.Buy();
	}
}
