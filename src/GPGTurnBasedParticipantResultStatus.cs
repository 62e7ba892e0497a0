/// <summary>
/// Six participant result statuses; Win is zero and therefore the default.
/// </summary>
public enum GPGTurnBasedParticipantResultStatus {
	Win,
	Loss,
	Tie,
	None,
	Disconnect,
	Disagreed
}
