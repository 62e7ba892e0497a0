using UnityEngine;
using IAP;

/// <summary>
/// Shows the coin price of a game item on the sprite font of its object; setting the item shows it.
/// </summary>
public class DisplayGameItemCurrencyCost : MonoBehaviour
{
	private GameItemID gameItemID;

	public GameItemID GameItemID
	{
		get { return gameItemID; }
		set
		{
			gameItemID = value;
			GetComponent<exSpriteFont>().text = StoreManager.Instance.GetCurrencyPrice(value).ToString();
		}
	}
}
