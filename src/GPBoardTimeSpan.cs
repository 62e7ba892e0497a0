/// <summary>
/// Board time spans declared in reverse, with TODAY zero and ALL_TIME two.
/// </summary>
public enum GPBoardTimeSpan {
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}
