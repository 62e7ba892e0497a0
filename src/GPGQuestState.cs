/// <summary>
/// Six quest states numbered 0 to 5, unlike GP_QuestState, which starts at 1.
/// </summary>
public enum GPGQuestState {
	Upcoming,
	Open,
	Accepted,
	Completed,
	Expired,
	Failed
}
