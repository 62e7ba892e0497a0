using UnityEngine;
using IAP;

/// <summary>
/// The payment of a game item's enough popup: the AddGameItemCommand on the same button asks it to
/// take the item's coin price before adding the item.
/// </summary>
public class UseCurrencyCommandWithPriceFromGameItem : MonoBehaviour
{
	public GameItemID gameItemID;

	/// <summary>
	/// Takes the price and returns true, or takes nothing and returns false when the coins fall short.
	/// </summary>
	public bool UseCurrency()
	{
		if (!StoreManager.Instance.CanAffordCurrencyPurchase(gameItemID))
			return false;
		StoreManager.Instance.SetCurrencyCount(StoreManager.Instance.CurrencyCount - StoreManager.Instance.GetCurrencyPrice(gameItemID));
		return true;
	}
}
