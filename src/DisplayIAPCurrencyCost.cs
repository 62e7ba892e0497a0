using UnityEngine;
using IAP;

/// <summary>
/// Shows the coin price of itemID on the sprite font of its object.
/// </summary>
public class DisplayIAPCurrencyCost : MonoBehaviour
{
	public IAPItemID itemID;

	public void Refresh()
	{
		GetComponent<exSpriteFont>().text = StoreManager.Instance.GetCurrencyPrice(itemID).ToString();
	}
}
