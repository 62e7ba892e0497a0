/*
 * Six ambient sound choices numbered 0 to 5 in declared order.
 */
using UnityEngine;

public enum AmbientSound
{
	SUNNY_DAY,
	FOREST,
	RAIN,
	NIGHT,
	MISSION_SUCCESS,
    MISSION_FAIL
}
