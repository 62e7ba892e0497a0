namespace IAP
{
	/// <summary>
	/// Items the store counts (StoreManager.GetGameItemCount); the consumables share their Items names.
	/// </summary>
	public enum GameItemID
	{
		none,
		LOTTERY_TICKET_1,
		MEATBOX,
		SMALLPOWERBAIT,
		MEDIUMPOWERBAIT,
		HIGHPOWERBAIT,
		HEALTHSMALL,
		HEALTHMEDIUM,
		HEALTHLARGE
	}
}
