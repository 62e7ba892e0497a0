/// <summary>
/// In-game power-ups. The values are saved in "ChoosedPowerup1".."ChoosedPowerup6" (PowerUps.powerupsTab);
/// 0 is an empty slot.
/// </summary>
public enum PowerUpType
{
	MEAT = 1,
	BITE_RED = 2,
	BITE_GREEN = 3,
	BITE_BLUE = 4,
	BITE_YELLOW = 5,
	TRAP_FIRE = 6,
	TRAP_ENERGY = 7,
	MEDPACK_SMALL = 10,
	MEDPACK_MEDIUM = 11,
	MEDPACK_LARGE = 12
}
