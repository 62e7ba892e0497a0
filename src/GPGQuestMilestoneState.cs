/// <summary>
/// Three milestone states: not completed, completed but unclaimed, and claimed.
/// </summary>
public enum GPGQuestMilestoneState {
	NotCompleted,
	CompletedNotClaimed,
	Claimed
}
