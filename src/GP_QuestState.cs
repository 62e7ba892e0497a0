// State of a quest
public enum GP_QuestState {
	/// <summary>
	/// Starts at 1, so 0 names no state; GPGQuestState is zero-based.
	/// </summary>
	STATE_UPCOMING = 1, // This quest isn't necessarily live yet.
	STATE_OPEN = 2, // This quest can be accepted any time between now and its end.
	STATE_ACCEPTED = 3, // The player has accepted this quest and can make progress on it.
	STATE_COMPLETED = 4, // The player has completed this quest and is ready to claim their reward.
	STATE_EXPIRED = 5, // This quest isn't live anymore.
	STATE_FAILED = 6 // This quest is no longer in an AVAILABLE state
	
}
