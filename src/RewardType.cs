/// <summary>
/// What CollectPrizeCommand grants: an item, coins, or nothing.
/// </summary>
public enum RewardType
{
	item,
	cash,
	other
}
