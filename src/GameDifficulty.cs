/// <summary>
/// Four difficulty levels; Normal is zero, so it is the default.
/// </summary>
public enum GameDifficulty
{
	Normal,
	Kids,
	Fun,
	Baby
}
