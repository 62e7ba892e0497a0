/*
 * Five calm music choices; NORMAL_1 is value zero and therefore the default.
 */
using UnityEngine;

public enum CalmMusic
{
	NORMAL_1,
	NORMAL_2,
	NORMAL_3,
	NIGHT,
	CAR
}
