/// <summary>
/// Single-player or two asynchronous multiplayer variants, numbered 0 to 2.
/// </summary>
public enum GameplayType{
	SinglePlayer,
	AsyncMultiplayer,
	AsyncMultiplayerTournament
}
