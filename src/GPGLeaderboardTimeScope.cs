/*
 * Time scopes numbered 1 to 3, Unknown is -1; zero matches nothing.
 */
using UnityEngine;

public enum GPGLeaderboardTimeScope
{
	Unknown = -1,
	Today = 1,
	ThisWeek = 2,
	AllTime = 3
}
