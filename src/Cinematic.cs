/*
 * Cinematic sequence identifiers numbered from zero in declared order.
 */
using UnityEngine;

public enum Cinematic
{
	NONE,
	INTRO,
	PROLOG,
	LEVEL2,
	PROLOG_END,
	ENTRANCE_1,
	ENTRANCE_2,
	ENTER_RACE,
	LEVEL2_ZOMBIE,
	LEVEL8_SURPRISE,
	LEVEL5_RACER,
	LEVEL11_UNICORN,
	LEVEL18_CERBERUS,
	LEVEL_20_MANBEARPIG,
	LEVEL_26_BOULDER,
    LEVEL_27_DEERGANTUA,
    LEVEL_29_MARASLENDER,
    LEVEL_30,
    LEVEL_30END,
    /// <summary>
    /// Explicitly zero, so LEVEL_0 equals NONE and the two cannot be told apart.
    /// </summary>
    LEVEL_0 = 0
}
