/*
 * Bait choices; NONE has value zero, so it is the default.
 */
using UnityEngine;

public enum BaitType
{
	NONE,
	MEAT,
	GRANATE
}
