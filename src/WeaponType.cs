/// <summary>
/// Weapon kinds of WeaponsDefinitions: every gun of the shop by its Items name, plus SPEAR2 and
/// LR_WEAPON, which only fixed-loadout levels carry.
/// </summary>
public enum WeaponType
{
	THUNDERBOLT,
	BLACK_FALCON,
	WOODPECKER,
	TIMBERMAN_20,
	SPIDER_A3,
	SCREAMER_10,
	TARANTULA,
	RAZIEL_AUTO,
	GRIZZLY,
	CRAWLER_A4,
	SHEPHERD_36,
	ANGEL_KING,
	BLACK_WIDOW,
	JASON_45,
	BREAKER_12,
	BETTY_50,
	SPEAR,
	SPEAR2,
	VETERAN,
	IRON_STORM,
	HARRIS_HEAVY_50,
	HAMMER,
	LR_WEAPON,
	CROSSBOLT
}
