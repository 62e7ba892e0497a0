using IAP;

/// <summary>
/// Buy button of a currency menu's enough popup for an IAP item: pays the item's coin price and
/// unlocks it. CurrencyMenus hands it the item when the popup opens.
/// </summary>
public class GameItemCondition : ButtonCommand
{
	public IAPItemID itemID;

	protected override void HandlePressed(Button button)
	{
		StoreManager.Instance.CurrencyPurchase(itemID);
		base.HandlePressed(button);
	}
}
