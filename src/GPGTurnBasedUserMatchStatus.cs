/*
 * Four user match statuses; Invited is zero and therefore the default.
 */
using UnityEngine;

public enum GPGTurnBasedUserMatchStatus {
	Invited,
	AwaitingTurn,
	YourTurn,
	MatchCompleted
}
