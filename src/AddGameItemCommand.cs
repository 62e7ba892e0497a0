using IAP;

/// <summary>
/// Adds one itemID to the store; with a UseCurrencyCommandWithPriceFromGameItem on the same button,
/// only once that has taken the price.
/// </summary>
public class AddGameItemCommand : ButtonCommand
{
	public GameItemID itemID;

	protected override void HandlePressed(Button button)
	{
		UseCurrencyCommandWithPriceFromGameItem payment = GetComponent<UseCurrencyCommandWithPriceFromGameItem>();
		if (payment != null && !payment.UseCurrency())
			return;
		StoreManager.Instance.AddGameItems(itemID, 1);
		base.HandlePressed(button);
	}
}
