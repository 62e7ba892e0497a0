/// <summary>
/// Six turn-based match statuses, numbered 0 to 5 in declared order.
/// </summary>
public enum GPGTurnBasedMatchStatus {
	AutoMatching,
	Active,
	Complete,
	Canceled,
	Expired,
	Deleted
}
