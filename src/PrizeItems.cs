/// <summary>
/// Prizes of the daily lottery board.
/// </summary>
public enum PrizeItems
{
	HealthSmall,
	HealthMedium,
	HealthLarge,
	GoldSmall,
	GoldMedium,
	GoldLarge,
	AdrenalineShot,
	AED,
	BaitGreen,
	BaitMeat,
	BaitRed,
	BaitYellow
}
