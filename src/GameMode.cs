/// <summary>
/// Only one mode exists, DeadForest, with value zero as the default.
/// </summary>
public enum GameMode
{
	DeadForest,
}
