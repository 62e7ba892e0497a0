/*
 * Holds fixed per-weapon data tables: one static method maps a WeaponType to a fixed name string,
 * and the other maps a weapon type's name plus a level to a WeaponStats built from fifteen
 * six-slot arrays. Neither method reads or writes instance state, so both can be called through
 * the class without an attached component. GetWeaponStats takes the type as a string and parses it
 * back to the enum before choosing a table, so a WeaponType's ToString() result is a valid input.
 * The two switches list the same twenty-four enum members, and any other member gets an empty
 * string or a parameterless WeaponStats.
 */
using System;
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour but holds no fields and only static methods, so its behaviour does
/// not depend on any scene object or Unity lifecycle call.
/// </summary>
public class WeaponsDefinitions : MonoBehaviour
{
    /// <summary>
    /// Returns the name string for a weapon type by a direct switch lookup, with no computation and
    /// no side effects. The strings are not derived from the enum names: casing, spaces and
    /// underscores vary from entry to entry, as in "Power Gun", "Desert_Eagle" and "makarov". Each
    /// string must stay exactly as written wherever it is matched against other names.
    /// </summary>
    public static string WeaponTypeToPrefabName(WeaponType type)
    {
        // Every case returns at once, so there is no fall-through and the order of the cases has
        // no effect on the result. A member not listed here drops out of the switch to the
        // empty-string return below.
        switch (type)
        {
            case WeaponType.THUNDERBOLT:
                return "Power Gun";
            case WeaponType.BLACK_FALCON:
                return "Desert_Eagle";
            case WeaponType.WOODPECKER:
                return "makarov";
            case WeaponType.TIMBERMAN_20:
                return "glock20";
            case WeaponType.SPIDER_A3:
                return "mp5";
            case WeaponType.SCREAMER_10:
                return "Ingram";
            case WeaponType.TARANTULA:
                return "Scorpion";
            case WeaponType.RAZIEL_AUTO:
                return "Uzi";
            case WeaponType.GRIZZLY:
                return "RPK";
            case WeaponType.CRAWLER_A4:
                return "m4a1";
            case WeaponType.SHEPHERD_36:
                return "g36C";
            case WeaponType.ANGEL_KING:
                return "AK47";
            case WeaponType.BLACK_WIDOW:
                return "PPSH";
            case WeaponType.JASON_45:
                return "Thompson";
            case WeaponType.BREAKER_12:
                return "SPAS";
            case WeaponType.BETTY_50:
                return "Barett_m82a1";
            case WeaponType.SPEAR:
                return "SVD";
            // SPEAR and SPEAR2 return different strings, "SVD" and "SVD2", so the two types
            // resolve to separate names even though their stats tables further down share most
            // rows.
            case WeaponType.SPEAR2:
                return "SVD2";
            case WeaponType.VETERAN:
                return "Mosin";
            case WeaponType.IRON_STORM:
                return "PKM";
            case WeaponType.HARRIS_HEAVY_50:
				// The lowercase "browning" is the exact string returned; any comparison against it
				// would have to match that casing unless it ignores case.
				return "browning";
            case WeaponType.HAMMER:
                return "RPG2";
			case WeaponType.LR_WEAPON:
				return "lr_weapon";
			case WeaponType.CROSSBOLT:
				return "Crossbow";
        }

        // Reached only for a WeaponType member without a case above. Callers get string.Empty
        // rather than null or an exception, so they must check for an empty result themselves.
        return string.Empty;
    }

    /// <summary>
    /// Builds the stats for one weapon by parsing gunType to a WeaponType, selecting that type's
    /// hard-coded table and passing weaponLevel unchanged to the WeaponStats constructor with
    /// fifteen six-element arrays. A new object and new arrays are created on every call, so
    /// callers can change the result without affecting later calls. An unlisted type returns the
    /// parameterless WeaponStats instead.
    /// </summary>
    public static WeaponStats GetWeaponStats(string gunType, int weaponLevel)
    {
        // Enum.Parse is case-sensitive in this overload. It throws ArgumentNullException for null
        // and ArgumentException for an empty string or a name that is not a member, so those
        // inputs never reach the default case. A numeric string such as "3" parses to the enum
        // value 3 even if no member has that value, and such a value then falls to the default
        // case.
        var type = (WeaponType) Enum.Parse(typeof (WeaponType), gunType);

        // The cases are in a different order from the name switch above, which has no effect
        // because each case returns. A weapon type added to the enum needs a case in both
        // switches, or it gets an empty name here and a default WeaponStats below.
        switch (type)
        {
            // Each case passes its arrays by position, in the order firepower, coinsPrice,
            // cashPrice, fireRate, spreadAngle, reloadTime, volumetricLineWidth,
            // volumetricLineMinAlpha, volumetricLineSpeed, volumetricLineFadeOffSpeed,
            // aimDotMinScale, aimDotMaxScale, speedCoeff, levelCoeff, price. The // labels are
            // comments only, and the compiler checks only element types (int for the first three
            // and for reloadTime, float elsewhere). Swapping two float rows still compiles but
            // silently changes meaning. Every array here holds six entries, and slots 0 and 1 of
            // firepower, coinsPrice and price are equal in every case, for example 8, 8 and 10, 10
            // and 40f, 40f for this weapon.
            case WeaponType.WOODPECKER:
                return new WeaponStats(weaponLevel, type,
                    //firepower
                    new[] {8, 8, 10, 12, 14, 16},
                    //coinsPrice
                    new[] {10, 10, 15, 40, 100, 150},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {1.99f, 1.88f, 1.77f, 1.66f, 1.55f, 1.44f},
                    //spreadAngle
                    new[] {1f, 1f, 1f, 1f, 1f, 1f},
                    //reloadTime
                    new[] {30, 60, 90, 120, 150, 180},
                    //volumetricLineWidth
                    new[] {1.5f, 1.4f, 1.3f, 1.2f, 1.1f, 1f},
                    //volumetricLineMinAlpha
                    new[] {0.3f, 0.28f, 0.26f, 0.24f, 0.22f, 0.2f},
                    //volumetricLineSpeed
                    new[] {1.3f, 1.2f, 1.1f, 1f, 0.9f, 0.8f},
                    //volumetricLineFadeOffSpeed
                    new[] {0.15f, 0.14f, 0.13f, 0.12f, 0.11f, 0.1f},
                    //aimDotMinScale
                    new[] {0.6f, 0.58f, 0.56f, 0.54f, 0.52f, 0.5f},
                    //aimDotMaxScale
                    new[] {0.4f, 0.38f, 0.36f, 0.34f, 0.32f, 0.3f},
                    //speedCoeff
                    new[] {1f, 1f, 1f, 1f, 1f, 1f},
                    //levelCoeff
                    new[] {1f, 1.1f, 1.2f, 1.3f, 1.4f, 1.5f},
		            //price
					new[] {40f, 40f, 45f, 50f, 55f, 60f}
                    );
            // Unlike most entries, speedCoeff rises from 1 to 1.5 in 0.1 steps, the same as
            // levelCoeff. The visual rows for line width, alpha, fade-off speed and aim dot stay
            // flat across all six slots.
            case WeaponType.TIMBERMAN_20:
                return new WeaponStats(weaponLevel, type,
                    //firepower
                    new[] {17, 17, 19, 21, 23, 25},
                    //coinsPrice
                    new[] {10, 10, 20, 50, 90, 190},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {1.99f, 1.88f, 1.77f, 1.66f, 1.55f, 1.45f},
                    //spreadAngle
                    new[] {1f, 1f, 1f, 1f, 1f, 1f},
                    //reloadTime
                    new[] {30, 60, 90, 120, 150, 180},
                    //volumetricLineWidth
                    new[] {1f, 1f, 1f, 1f, 1f, 1f},
                    //volumetricLineMinAlpha
                    new[] {0.24f, 0.24f, 0.24f, 0.24f, 0.24f, 0.24f},
                    //volumetricLineSpeed
                    new[] {0.3f,0.3f,0.3f,1f,0.3f,0.3f},
                    //volumetricLineFadeOffSpeed
                    new[] {0.12f,0.12f,0.12f,0.12f,0.12f,0.12f},
                    //aimDotMinScale
                    new[] {0.2f,0.2f,0.2f,0.2f,0.2f,0.2f},
                    //aimDotMaxScale
                    new[] {0.1f,0.1f,0.1f,0.1f,0.1f,0.1f},
                    //speedCoeff
                    new[] {1f,1.1f,1.2f,1.3f,1.4f,1.5f},
                    //levelCoeff
                    new[] {1f,1.1f,1.2f,1.3f,1.4f,1.5f},
					//price
					new[]{55f, 55f, 60f, 65f, 70f, 75f}
                    );
            // levelCoeff stays at 1 for the first four slots and only then rises to 1.25 and 1.5.
            // coinsPrice climbs steeply, from 45 to 2200, compared with a firepower range of 7 to
            // 15. The volumetric-line and aim-dot rows here are reused unchanged by CROSSBOLT
            // below.
            case WeaponType.BLACK_FALCON:
                return new WeaponStats(weaponLevel, type,
                    //firepower
                    new[] {7, 7, 9, 11, 13, 15},
                    //coinsPrice	
                    new[] {45, 45, 150, 300, 850, 2200},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {2.9f, 2.6f, 2.3f, 2f, 1.7f, 1.4f},
                    //spreadAngle
                    new[] {1f, 1f, 1f, 1f, 1f, 1f},
                    //reloadTime
                    new[] {30, 60, 90, 120, 150, 180},
                    //volumetricLineWidth
                    new[] {1.5f, 1.4f, 1.3f, 1.2f, 1.1f, 1f},
                    //volumetricLineMinAlpha
                    new[] {0.41f, 0.4f, 0.39f, 0.38f, 0.37f, 0.36f},
                    //volumetricLineSpeed
                    new[] {0.8f, 0.7f, 0.6f, 0.5f, 0.4f, 0.3f},
                    //volumetricLineFadeOffSpeed
                    new[] {0.23f, 0.22f, 0.21f, 0.2f, 0.19f, 0.18f},
                    //aimDotMinScale
                    new[] {2.5f, 2.4f, 2.3f, 2.2f, 2.1f, 2f},
                    //aimDotMaxScale
                    new[] {1.5f, 1.4f, 1.3f, 1.2f, 1.1f, 1f},
                    //speedCoeff
                    new[] {1f, 1f, 1f, 1f, 1f, 1f},
                    //levelCoeff
                    new[] {1f, 1f, 1f, 1f, 1.25f, 1.5f},
					//price
					new[]{70f, 70f, 75f, 80f, 85f, 90f}
                    );
            // reloadTime rises by 100 per slot, from 1000 to 1500, the largest values in these
            // tables. spreadAngle is 0.05, the smallest spread of any entry.
            case WeaponType.SCREAMER_10:
                return new WeaponStats(weaponLevel, type,
                    //firepower 
                    new[] {30, 30, 35, 40, 45, 50},
                    //coinsPrice
                    new[] {15, 15, 20, 65, 85, 200},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {3.5f, 3.25f, 3f, 2.75f, 2.5f, 2.25f},
                    //spreadAngle
                    new[] {0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f},
                    //reloadTime
                    new[] {1000, 1100, 1200, 1300, 1400, 1500},
                    //volumetricLineWidth
                    new[] {1.3f, 1.2f, 1.2f, 1.1f, 1.1f, 1f},
                    //volumetricLineMinAlpha
                    new[] {0.1f, 0.09f, 0.08f, 0.07f, 0.06f, 0.05f},
                    //volumetricLineSpeed
                    new[] {0.6f, 0.5f, 0.5f, 0.4f, 0.3f, 0.3f},
                    //volumetricLineFadeOffSpeed
                    new[] {0.1f, 0.09f, 0.08f, 0.07f, 0.06f, 0.05f},
                    //aimDotMinScale
                    new[] {0.12f,0.1f,0.08f,0.06f,0.04f,0.02f},
                    //aimDotMaxScale
                    new[] {0.06f,0.05f,0.04f,0.03f,0.02f,0.01f},
                    //speedCoeff
                    new[] {1f,1f,1.25f,1.5f,1.75f,2f},
                    //levelCoeff
                    new[] {1f,1f,1.25f,1.5f,1.75f,2f},
					//price
					new[]{40f,40f,45f,50f,55f,60f}
                    );
            // Firepower and price match SCREAMER_10, while the tuning rows differ. levelCoeff
            // stays at 1 for three slots and then climbs by 0.25 to 1.75. fireRate ends on the
            // uneven 1.855 rather than following a fixed step.
            case WeaponType.RAZIEL_AUTO:
                return new WeaponStats(weaponLevel, type,
                    //firepower
                    new[] {30, 30, 35, 40, 45, 50},
                    //coinsPrice
                    new[] {15,15,25,40,130,250},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {3f,2.8f,2.5f,2.2f,2f,1.855f},
                    //spreadAngle
                    new[] {0.175f,0.175f,0.175f,0.175f,0.175f,0.175f},
                    //reloadTime
                    new[] {600,650,700,750,800,900},
                    //volumetricLineWidth
                    new[] {1.3f,1.2f,1.2f,1.1f,1.1f,1f},
                    //volumetricLineMinAlpha
                    new[] {0.11f,0.1f,0.09f,0.08f,0.07f,0.06f},
                    //volumetricLineSpeed
                    new[] {0.6f,0.5f,0.5f,0.4f,0.4f,0.3f},
                    //volumetricLineFadeOffSpeed
                    new[] {0.11f,0.1f,0.09f,0.08f,0.07f,0.06f},
                    //aimDotMinScale
                    new[] {0.12f,0.1f,0.08f,0.06f,0.04f,0.02f},
                    //aimDotMaxScale
                    new[] {0.06f,0.05f,0.04f,0.03f,0.02f,0.01f},
                    //speedCoeff
                    new[] {1f,1f,1f,1f,1f,1f},
                    //levelCoeff
                    new[] {1f,1f,1f,1.25f,1.5f,1.75f},
					//price
					new[]{40f,40f,45f,50f,55f,60f}
                    );
            // This is the only entry whose aimDotMaxScale reaches 0f in its last slot, going 0.05
            // down to 0. levelCoeff starts above 1 here, at 1.25, and rises by 0.25 to 2.5, the
            // same row used by SHEPHERD_36.
            case WeaponType.TARANTULA:
                return new WeaponStats(weaponLevel, type,
                    //firepower 
                    new[] {25, 25, 30, 35, 40, 45},
                    //coinsPrice
                    new[] {10, 10, 15, 60, 110, 190},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {2.8f,2.6f,2.4f,2.2f,2f,1.74f},
                    //spreadAngle
                    new[] {0.124f,0.124f,0.124f,0.124f,0.124f,0.124f},
                    //reloadTime
                    new[] {800,850,900,950,1000,1050},
                    //volumetricLineWidth
                    new[] {1.3f,1.2f,1.2f,1.1f,1.1f,1f},
                    //volumetricLineMinAlpha
                    new[] {0.1f,0.09f,0.08f,0.07f,0.06f,0.05f},
                    //volumetricLineSpeed
                    new[] {0.6f,0.5f,0.5f,0.4f,0.4f,0.3f},
                    //volumetricLineFadeOffSpeed
                    new[] {0.1f,0.09f,0.08f,0.07f,0.06f,0.05f},
                    //aimDotMinScale
                    new[] {0.07f,0.06f,0.05f,0.04f,0.03f,0.02f},
                    //aimDotMaxScale
                    new[] {0.05f,0.04f,0.03f,0.02f,0.01f,0f},
                    //speedCoeff
                    new[] {1f,1f,1f,1f,1f,1f},
                    //levelCoeff
                    new[] {1.25f,1.5f,1.75f,2f,2.25f,2.5f},
					//price
					new[]{40f,40f,45f,50f,55f,60f}
                    );
            // Shares spreadAngle, reloadTime and the volumetric-line rows with TARANTULA.
            // levelCoeff repeats 1.25 for slots 1 to 3 before reaching 1.5 and 1.75.
            case WeaponType.SPIDER_A3:
                return new WeaponStats(weaponLevel, type,
                    //firepower 
                    new[] {30, 30, 35, 40, 45, 50},
                    //coinsPrice
                    new[] {12, 12, 20, 50, 90, 150},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {3f, 2.9f, 2.8f, 2.7f, 2.6f, 2.35f},
                    //spreadAngle
                    new[] {0.124f,0.124f,0.124f,0.124f,0.124f,0.124f},
                    //reloadTime
                    new[] {800,850,900,950,1000,1050},
                    //volumetricLineWidth
                    new[] {1.3f,1.2f,1.2f,1.1f,1.1f,1f},
                    //volumetricLineMinAlpha
                    new[] {0.1f,0.09f,0.08f,0.07f,0.06f,0.05f},
                    //volumetricLineSpeed
                    new[] {0.6f,0.5f,0.5f,0.4f,0.4f,0.3f},
                    //volumetricLineFadeOffSpeed
                    new[] {0.1f,0.09f,0.08f,0.07f,0.06f,0.05f},
                    //aimDotMinScale
                    new[] {0.12f,0.1f,0.08f,0.06f,0.04f,0.02f},
                    //aimDotMaxScale
                    new[] {0.06f,0.05f,0.04f,0.03f,0.02f,0.01f},
                    //speedCoeff
                    new[] {1f,1f,1f,1f,1f,1f},
                    //levelCoeff
                    new[] {1f,1.25f,1.25f,1.25f,1.5f,1.75f},
					//price
					new[]{50f,50f,55f,60f,65f,70f}
                    );
            // The cashPrice row's label is spelled differently from the others, but as a comment
            // it has no effect on which argument the array binds to. Firepower starts at 71,
            // higher than most automatic weapons here. The volumetric-line and aim-dot rows match
            // ANGEL_KING except for slot 2 of line width.
            case WeaponType.BLACK_WIDOW:
                return new WeaponStats(weaponLevel, type,
                    //firepower
                    new[] {71, 71, 76, 81, 86, 91},
                    //coinsPrice
                    new[] {15,15,20,35,95,180},
                    //cashPriece
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {3.1f,2.9f,2.7f,2.5f,2.3f,2.1f},
                    //spreadAngle
                    new[] {0.073f,0.073f,0.073f,0.073f,0.073f,0.073f},
                    //reloadTime
                    new[] {900,950,1000,1050,1100,1150},
                    //volumetricLineWidth
                    new[] {3.25f,3f,2.75f,2.5f,2.25f,2f},
                    //volumetricLineMinAlpha
                    new[] {0.24f,0.22f,0.2f,0.18f,0.16f,0.14f},
                    //volumetricLineSpeed
                    new[] {1.5f,1.25f,1f,0.75f,0.5f,0.25f},
                    //volumetricLineFadeOffSpeed
                    new[] {0.22f,0.19f,0.16f,0.13f,0.1f,0.07f},
                    //aimDotMinScale
                    new[] {0.7f,0.6f,0.5f,0.4f,0.3f,0.2f},
                    //aimDotMaxScale
                    new[] {0.35f,0.3f,0.25f,0.2f,0.15f,0.1f},
                    //speedCoeff
                    new[] {1f,1f,1f,1f,1f,1f},
                    //levelCoeff
                    new[] {1f,1f,1.25f,1.5f,1.75f,2f},
					//price
					new[]{45f,45f,50f,55f,60f,65f}
                    );
            // The visual rows (line width, alpha, speeds, aim dot scales) are constant across all
            // six slots. levelCoeff grows fastest among the automatic entries, by 0.5 per slot
            // from 1 to 3.5.
            case WeaponType.JASON_45:
                return new WeaponStats(weaponLevel, type,
                    //firepower
                    new[] {30, 30, 35, 40, 45, 50},
                    //coinsPrice
                    new[] {35, 35, 85, 220, 700, 1800},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {3.3f, 3f, 2.8f, 2.6f, 2.4f, 2.2f},
                    //spreadAngle
                    new[] {0.149f,0.149f,0.149f,0.149f,0.149f,0.149f},
                    //reloadTime
                    new[] {800,850,900,950,1000,1050},
                    //volumetricLineWidth
                    new[] {1f,1f,1f,1f,1f,1f},
                    //volumetricLineMinAlpha
                    new[] {0.5f,0.5f,0.5f,0.5f,0.5f,0.5f},
                    //volumetricLineSpeed
                    new[] {0.5f,0.5f,0.5f,0.5f,0.5f,0.5f},
                    //volumetricLineFadeOffSpeed
                    new[] {0.1f,0.1f,0.1f,0.1f,0.1f,0.1f},
                    //aimDotMinScale
                    new[] {0.3f,0.3f,0.3f,0.3f,0.3f,0.3f},
                    //aimDotMaxScale
                    new[] {0.2f,0.2f,0.2f,0.2f,0.2f,0.2f},
                    //speedCoeff
                    new[] {1f,1f,1f,1f,1f,1f},
                    //levelCoeff
                    new[] {1f,1.5f,2f,2.5f,3f,3.5f},
					//price
					new[]{60f,60f,65f,70f,75f,80f}
                    );
            // levelCoeff is the 1.25-to-2.5 row also used by TARANTULA. fireRate steps by 0.1
            // except between slots 2 and 3 (2.3 to 2.1) and at the end (2 to 1.875).
            case WeaponType.SHEPHERD_36:
                return new WeaponStats(weaponLevel, type,
                    //firepower
                    new[] {30, 30, 35, 40, 45, 50},
                    //coinsPrice
                    new[] {40, 40, 135, 325, 850, 2000},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {2.5f, 2.4f, 2.3f, 2.1f, 2f, 1.875f},
                    //spreadAngle
                    new[] {0.137f,0.137f,0.137f,0.137f,0.137f,0.137f},
                    //reloadTime
                    new[] {750,800,850,900,950,1000},
                    //volumetricLineWidth
                    new[] {2f,1.9f,1.8f,1.7f,1.6f,1.5f},
                    //volumetricLineMinAlpha
                    new[] {0.2f,0.18f,0.16f,0.14f,0.12f,0.1f},
                    //volumetricLineSpeed
                    new[] {0.2f,0.18f,0.16f,0.14f,0.12f,0.1f},
                    //volumetricLineFadeOffSpeed
                    new[] {0.1f,0.09f,0.08f,0.07f,0.06f,0.05f},
                    //aimDotMinScale
                    new[] {0.2f,0.18f,0.16f,0.14f,0.12f,0.1f},
                    //aimDotMaxScale
                    new[] {0.1f,0.09f,0.08f,0.07f,0.06f,0.05f},
                    //speedCoeff
                    new[] {1f,1f,1f,1f,1f,1f},
                    //levelCoeff
                    new[] {1.25f,1.5f,1.75f,2f,2.25f,2.5f},
					//price
					new[]{60f,60f,65f,70f,75f,80f}
                    );
            // From volumetricLineWidth through levelCoeff every row is identical to GRIZZLY's, so
            // a change to one of those rows for just one of the two weapons must be made in that
            // weapon's case only.
            case WeaponType.CRAWLER_A4:
                return new WeaponStats(weaponLevel, type,
                    //firepower
                    new[] {30, 30, 35, 40, 45, 50},
                    //coinsPrice
                    new[] {35, 35, 135, 310, 820, 1860},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {4.1f, 3.9f, 3.7f, 3.5f, 3.3f, 3.12f},
                    //spreadAngle
                    new[] {0.137f,0.137f,0.137f,0.137f,0.137f,0.137f},
                    //reloadTime
                    new[] {800,850,900,950,1000,1050},
                    //volumetricLineWidth
                    new[] {2.5f,2.4f,2.3f,2.2f,2.1f,2f},
                    //volumetricLineMinAlpha
                    new[] {0.2f,0.18f,0.16f,0.14f,0.12f,0.1f},
                    //volumetricLineSpeed
                    new[] {0.2f,0.18f,0.16f,0.14f,0.12f,0.1f},
                    //volumetricLineFadeOffSpeed
                    new[] {0.2f,0.18f,0.16f,0.14f,0.12f,0.1f},
                    //aimDotMinScale
                    new[] {0.2f,0.18f,0.16f,0.14f,0.12f,0.1f},
                    //aimDotMaxScale
                    new[] {0.1f,0.09f,0.08f,0.07f,0.06f,0.05f},
                    //speedCoeff
                    new[] {1f,1f,1f,1f,1f,1f},
                    //levelCoeff
                    new[] {1f,1f,1f,1f,1.25f,1.5f},
					//price
					new[]{60f,60f,65f,70f,75f,80f}
                    );
            // volumetricLineWidth has 2.78 in slot 2 where BLACK_WIDOW has 2.75; the other visual
            // rows and fireRate match that entry exactly.
            case WeaponType.ANGEL_KING:
                return new WeaponStats(weaponLevel, type,
                    //firepower
                    new[] {30, 30, 35, 40, 45, 50},
                    //coinsPrice
                    new[] {45, 45, 100, 250, 600, 1800},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {3.1f, 2.9f, 2.7f, 2.5f, 2.3f, 2.1f},
                    //spreadAngle
                    new[] {0.175f,0.175f,0.175f,0.175f,0.175f,0.175f},
                    //reloadTime
                    new[] {600,650,700,750,800,850},
                    //volumetricLineWidth
                    new[] {3.25f,3f,2.78f,2.5f,2.25f,2f},
                    //volumetricLineMinAlpha
                    new[] {0.24f,0.22f,0.2f,0.18f,0.16f,0.14f},
                    //volumetricLineSpeed
                    new[] {1.5f,1.25f,1f,0.75f,0.5f,0.25f},
                    //volumetricLineFadeOffSpeed
                    new[] {0.22f,0.19f,0.16f,0.13f,0.1f,0.07f},
                    //aimDotMinScale
                    new[] {0.7f,0.6f,0.5f,0.4f,0.3f,0.2f},
                    //aimDotMaxScale
                    new[] {0.35f,0.3f,0.25f,0.2f,0.15f,0.1f},
                    //speedCoeff
                    new[] {1f,1f,1f,1f,1f,1f},
                    //levelCoeff
                    new[] {1f,1f,1.25f,1.5f,1.75f,2f},
					//price
					new[]{65f,65f,70f,75f,80f,85f}
                    );
            // reloadTime is low here, from 150 to 400 in steps of 50, compared with 600 to 1050
            // for most automatic entries. price skips from 70 to 80 between slots 2 and 3 instead
            // of rising by 5.
            case WeaponType.GRIZZLY:
                return new WeaponStats(weaponLevel, type,
                    //firepower
                    new[] {40, 40, 50, 60, 70, 80},
                    //coinsPrice
                    new[] {50, 50, 140, 310, 730, 1900},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {2.5f, 2.4f, 2.3f, 2.2f, 2.1f, 2f},
                    //spreadAngle
                    new[] {0.175f,0.175f,0.175f,0.175f,0.175f,0.175f},
                    //reloadTime
                    new[] {150,200,250,300,350,400},
                    //volumetricLineWidth
                    new[] {2.5f,2.4f,2.3f,2.2f,2.1f,2f},
                    //volumetricLineMinAlpha
                    new[] {0.2f,0.18f,0.16f,0.14f,0.12f,0.1f},
                    //volumetricLineSpeed
                    new[] {0.2f,0.18f,0.16f,0.14f,0.12f,0.1f},
                    //volumetricLineFadeOffSpeed
                    new[] {0.2f,0.18f,0.16f,0.14f,0.12f,0.1f},
                    //aimDotMinScale
                    new[] {0.2f,0.18f,0.16f,0.14f,0.12f,0.1f},
                    //aimDotMaxScale
                    new[] {0.1f,0.09f,0.08f,0.07f,0.06f,0.05f},
                    //speedCoeff
                    new[] {1f,1f,1f,1f,1f,1f},
                    //levelCoeff
                    new[] {1f,1f,1f,1f,1.25f,1.5f},
					//price
					new[]{65f,65f,70f,80f,85f,90f}
                    );
            // All six volumetric-line and aim-dot rows are zero, a pattern shared with SPEAR,
            // SPEAR2 and BETTY_50. The last fireRate element is the int literal 3, which the float
            // array accepts through implicit conversion to 3f. speedCoeff starts at 1.75 and rises
            // by 0.25 to 3.
            case WeaponType.VETERAN:
                return new WeaponStats(weaponLevel, type,
                    //firepower
                    new[] {5, 5, 7, 9, 11, 13},
                    //coinsPrice
                    new[] {50, 50, 90, 300, 750, 4000},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {3.5f,3.4f,3.3f,3.2f,3.1f,3},
                    //spreadAngle
                    new[] {1f, 1f, 1f, 1f, 1f, 1f},
                    //reloadTime
                    new[] {15,30,45,60,75,90},
                    //volumetricLineWidth
                    new[] {0f,0f,0f,0f,0f,0f},
                    //volumetricLineMinAlpha
                    new[] {0f,0f,0f,0f,0f,0f},
                    //volumetricLineSpeed
                    new[] {0f,0f,0f,0f,0f,0f},
                    //volumetricLineFadeOffSpeed
                    new[] {0f,0f,0f,0f,0f,0f},
                    //aimDotMinScale
                    new[] {0f,0f,0f,0f,0f,0f},
                    //aimDotMaxScale
                    new[] {0f,0f,0f,0f,0f,0f},
                    //speedCoeff
                    new[] {1.75f,2f,2.25f,2.5f,2.75f,3f},
                    //levelCoeff
                    new[] {1f,1.25f,1.5f,1.75f,2f,2.25f},
					//price
					new[]{65f,65f,70f,75f,80f,85f}
                    );
            // Uses the same fireRate and reloadTime rows as WOODPECKER, with all visual rows
            // zeroed. coinsPrice jumps from 810 to 4400 in the last slot, more than five times the
            // previous step.
            case WeaponType.SPEAR:
                return new WeaponStats(weaponLevel, type,
                    //firpower
                    new[] {10, 10, 12, 14, 16, 18},
                    //coinsPrice
                    new[] {60, 60, 180, 380, 810, 4400},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {1.99f, 1.88f, 1.77f, 1.66f, 1.55f, 1.44f},
                    //spreadAngle
                    new[] {1f, 1f, 1f, 1f, 1f, 1f},
                    //reloadTime
                    new[] {30, 60, 90, 120, 150, 180},
                    //volumetricLineWidth
                    new[] {0f,0f,0f,0f,0f,0f},
                    //volumetricLineMinAlpha
                    new[] {0f,0f,0f,0f,0f,0f},
                    //volumetricLineSpeed
                    new[] {0f,0f,0f,0f,0f,0f},
                    //volumetricLineFadeOffSpeed
                    new[] {0f,0f,0f,0f,0f,0f},
                    //aimDotMinScale
                    new[] {0f,0f,0f,0f,0f,0f},
                    //aimDotMaxScale
                    new[] {0f,0f,0f,0f,0f,0f},
                    //speedCoeff
                    new[] {1f,1f,1f,1f,1f,1f},
                    //levelCoeff
                    new[] {1f,1.1f,1.2f,1.3f,1.4f,1.5f},
					//price
					new[]{65f,65f,70f,75f,85f,95f}
                    );
            // Every slot holds the same firepower 5 and the same coinsPrice 4400, so for these two
            // rows the level makes no difference. All other rows except firepower and coinsPrice
            // are identical to SPEAR's.
            case WeaponType.SPEAR2:
                return new WeaponStats(weaponLevel, type,
                    //firpower
                    new[] {5, 5, 5, 5, 5, 5},
                    //coinsPrice
                    new[] {4400, 4400, 4400, 4400, 4400, 4400},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {1.99f, 1.88f, 1.77f, 1.66f, 1.55f, 1.44f},
                    //spreadAngle
                    new[] {1f, 1f, 1f, 1f, 1f, 1f},
                    //reloadTime
                    new[] {30, 60, 90, 120, 150, 180},
                    //volumetricLineWidth
                    new[] {0f,0f,0f,0f,0f,0f},
                    //volumetricLineMinAlpha
                    new[] {0f,0f,0f,0f,0f,0f},
                    //volumetricLineSpeed
                    new[] {0f,0f,0f,0f,0f,0f},
                    //volumetricLineFadeOffSpeed
                    new[] {0f,0f,0f,0f,0f,0f},
                    //aimDotMinScale
                    new[] {0f,0f,0f,0f,0f,0f},
                    //aimDotMaxScale
                    new[] {0f,0f,0f,0f,0f,0f},
                    //speedCoeff
                    new[] {1f,1f,1f,1f,1f,1f},
                    //levelCoeff
                    new[] {1f,1.1f,1.2f,1.3f,1.4f,1.5f},
					//price
					new[]{65f,65f,70f,75f,85f,95f}
                    );
            // speedCoeff rises from 2 to 4.5 in steps of 0.5 and levelCoeff from 1 to 3.5, the
            // steepest pair in these tables. The visual rows are zeroed, as for the other three
            // entries with zero visual rows.
            case WeaponType.BETTY_50:
                return new WeaponStats(weaponLevel, type,
                    //firepower
                    new[] {10, 10, 12, 14, 16, 18},
                    //coinsPrice
                    new[] {65, 65, 185, 400, 850, 4600},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {3f,2.8f,2.6f,2.4f,2.2f,2f},
                    //spreadAngle
                    new[] {1f, 1f, 1f, 1f, 1f, 1f},
                    //reloadTime
                    new[] {30, 60, 90, 120, 150, 180},
                    //volumetricLineWidth
                    new[] {0f,0f,0f,0f,0f,0f},
                    //volumetricLineMinAlpha
                    new[] {0f,0f,0f,0f,0f,0f},
                    //volumetricLineSpeed
                    new[] {0f,0f,0f,0f,0f,0f},
                    //volumetricLineFadeOffSpeed
                    new[] {0f,0f,0f,0f,0f,0f},
                    //aimDotMinScale
                    new[] {0f,0f,0f,0f,0f,0f},
                    //aimDotMaxScale
                    new[] {0f,0f,0f,0f,0f,0f},
                    //speedCoeff
                    new[] {2f,2.5f,3f,3.5f,4f,4.5f},
                    //levelCoeff
                    new[] {1f,1.5f,2f,2.5f,3f,3.5f},
					//price
					new[]{70f,70f,75f,80f,90f,100f}
                    );
            // Has the largest fireRate values here, 7.5 down to 6.5, and the widest volumetric
            // line, 5 down to 4. The trailing comma inside the volumetricLineSpeed label is part
            // of the comment and not an extra argument.
            case WeaponType.IRON_STORM:
                return new WeaponStats(weaponLevel, type,
                    //firepower
                    new[] {100, 100, 125, 150, 175, 200},
                    //coinsPrice
                    new[] {60, 60, 130, 300, 710, 2100},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {7.5f,7.3f,7.1f,6.9f,6.7f,6.5f},
                    //spreadAngle
                    new[] {0.162f,0.162f,0.162f,0.162f,0.162f,0.162f},
                    //reloadTime
                    new[] {300,350,400,450,500,550},
                    //volumetricLineWidth
                    new[] {5f,4.8f,4.6f,4.4f,4.2f,4f},
                    //volumetricLineMinAlpha
                    new[] {0.24f,0.22f,0.2f,0.18f,0.16f,0.14f},
                    //volumetricLineSpeed ,
                    new[] {0.7f,0.6f,0.5f,0.4f,0.3f,0.2f},
                    //volumetricLineFadeOffSpeed
                    new[] {0.12f,0.11f,0.1f,0.09f,0.08f,0.07f},
                    //aimDotMinScale
                    new[] {0.5f,0.5f,0.5f,0.5f,0.5f,0.5f},
                    //aimDotMaxScale
                    new[] {0.25f,0.25f,0.25f,0.25f,0.25f,0.25f},
                    //speedCoeff
                    new[] {1f,1f,1f,1f,1f,1f},
                    //levelCoeff
                    new[] {1f,1.1f,1.2f,1.3f,1.4f,1.5f},
					//price
					new[]{65f,65f,70f,75f,85f,95f}
                    );
            // fireRate is 0 in every slot. The same zero row, along with every row from
            // spreadAngle through levelCoeff, appears again in LR_WEAPON, which differs only in
            // firepower, coinsPrice and price.
            case WeaponType.HARRIS_HEAVY_50:
                return new WeaponStats(weaponLevel, type,
                    //firepower
                    new[] {100, 100, 125, 150, 175, 200},
                    //coinsPrice
                    new[] {60, 60, 130, 290, 700, 2000},
                    //cashPrice
                    new[] {1, 1, 1, 1, 1, 1},
                    //fireRate
                    new[] {0f, 0f, 0f, 0f, 0f, 0f},
                    //spreadAngle
                    new[] {0.2f,0.2f,0.2f,0.2f,0.2f,0.2f},
                    //reloadTime
                    new[] {550,600,650,700,750,800},
                    //volumetricLineWidth
                    new[] {3f,2.75f,2.5f,2.25f,2f,1.75f},
                    //volumetricLineMinAlpha
                    new[] {0.05f,0.05f,0.05f,0.05f,0.05f,0.05f},
                    //volumetricLineSpeed
                    new[] {0.4f,0.35f,0.3f,0.25f,0.2f,0.15f},
                    //volumetricLineFadeOffSpeed
                    new[] {0.05f,0.05f,0.05f,0.05f,0.05f,0.05f},
                    //aimDotMinScale
                    new[] {0.2f,0.2f,0.2f,0.2f,0.2f,0.2f},
                    //aimDotMaxScale
                    new[] {0.1f,0.1f,0.1f,0.1f,0.1f,0.1f},
                    //speedCoeff
                    new[] {1f,1f,1f,1f,1f,1f},
                    //levelCoeff
                    new[] {1f,1.1f,1.2f,1.3f,1.4f,1.5f},
					//price
					new[]{70f,70f,75f,80f,90f,100f}
                    );
            // The only entry whose cashPrice is not all ones, running 6 to 10. It is also the only
            // one with levelCoeff fixed at 1 in every slot, and its aimDotMinScale and
            // aimDotMaxScale are equal at 3, where most entries have a min larger than the max.
            case WeaponType.BREAKER_12:
                return new WeaponStats(weaponLevel, type,
                    //firepower
                    new[] {8, 8, 10, 12, 14, 16},
                    //coinsPrice
                    new[] {9, 9, 22, 46, 100, 195},
                    //cashPrice
                    new[] {6, 6, 7, 8, 9, 10},
                    //fireRate
                    new[] {4.5f, 4f, 3.5f, 3f, 2.5f, 2f},
                    //spreadAngle
                    new[] {1f, 1f, 1f, 1f, 1f, 1f},
                    //reloadTime
                    new[] {30, 60, 90, 120, 150, 180},
                    //volumetricLineWidth
                    new[] {3.5f,3.5f,3.5f,3.5f,3.5f,3.5f},
                    //volumetricLineMinAlpha
                    new[] {0.5f,0.5f,0.5f,0.5f,0.5f,0.5f},
                    //volumetricLineSpeed
                    new[] {2.5f,2.5f,2.5f,2.5f,2.5f,2.5f},
                    //volumetricLineFadeOffSpeed
                    new[] {0.5f,0.5f,0.5f,0.5f,0.5f,0.5f},
                    //aimDotMinScale
                    new[] {3f,3f,3f,3f,3f,3f},
                    //aimDotMaxScale
                    new[] {3f,3f,3f,3f,3f,3f},
                    //speedCoeff
                    new[] {1f,1f,1f,1f,1f,1f},
                    //levelCoeff
                    new[] {1f,1f,1f,1f,1f,1f},
					//price
					new[]{65f,65f,70f,80f,90f,100f}
                    );
	        // firepower is 1 in every slot and coinsPrice starts at 301, the highest starting
	        // price among these entries. reloadTime is a constant 200, and the aim dot min and max
	        // scales are both 0.5.
	        case WeaponType.HAMMER:
		        return new WeaponStats(weaponLevel, type,
			        //firepower
			        new[]{1, 1, 1, 1, 1, 1},
			        //coinsPrice
			        new[]{301, 301, 400, 1000, 3000, 4400},
			        //cashPrice
			        new[]{1, 1, 1, 1, 1, 1},
			        //fireRate
			        new[] {5.7f, 5.6f, 5.5f, 5.4f, 5.3f, 5.2f},
			        //spreadAngle
			        new[] {1f, 1f, 1f, 1f, 1f, 1f},
			        //reloadTime
			        new[] {200, 200, 200, 200, 200, 200},
			        //volumetricLineWidth
			        new[] {0.15f, 0.15f, 0.15f, 0.15f, 0.15f, 0.15f},
			        //volumetricLineMinAlpha
			        new[] {0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f},
			        //volumetricLineSpeed
			        new[] {0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f},
			        //volumetricLineFadeOffSpeed
			        new[] {0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f},
			        //aimDotMinScale
			        new[] {0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f},
			        //aimDotMaxScale
			        new[] {0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f},
			        //speedCoeff
			        new[] {1f, 1f, 1f, 1f, 1f, 1f},
			        //levelCoeff
			        new[] {1f,1.1f,1.2f,1.3f,1.4f,1.5f},
					//price
					new[]{70f,70f,75f,80f,90f,100f}
			        );
			// The volumetric-line and aim-dot rows are copied from BLACK_FALCON, and fireRate
			// matches it except for the last slot (1.5 here, 1.4 there). price starts at 35, the
			// lowest in these tables.
			case WeaponType.CROSSBOLT:
				return new WeaponStats(weaponLevel, type,
					//firepower
					new[]{50, 50, 55, 60, 65, 70},
					//coinsPrice
					new[]{60, 60, 100, 300, 800, 2000},
					//cashPrice
					new[]{1, 1, 1, 1, 1, 1},
					//fireRate
					new[] {2.9f, 2.6f, 2.3f, 2f, 1.7f, 1.5f},
					//spreadAngle
					new[] {1f, 1f, 1f, 1f, 1f, 1f},
					//reloadTime
					new[] {250, 300, 350, 400, 450, 500},
					//volumetricLineWidth
					new[] {1.5f, 1.4f, 1.3f, 1.2f, 1.1f, 1f},
					//volumetricLineMinAlpha
					new[] {0.41f, 0.4f, 0.39f, 0.38f, 0.37f, 0.36f},
					//volumetricLineSpeed
					new[] {0.8f, 0.7f, 0.6f, 0.5f, 0.4f, 0.3f},
					//volumetricLineFadeOffSpeed
					new[] {0.23f, 0.22f, 0.21f, 0.2f, 0.19f, 0.18f},
					//aimDotMinScale
					new[] {2.5f, 2.4f, 2.3f, 2.2f, 2.1f, 2f},
					//aimDotMaxScale
					new[] {1.5f, 1.4f, 1.3f, 1.2f, 1.1f, 1f},
					//speedCoeff
					new[] {1f, 1f, 1f, 1f, 1f, 1f},
					//levelCoeff
					new[] {1f,1.1f,1.2f,1.3f,1.4f,1.5f},
					//price
					new[]{35f,35f,50f,60f,70f,80f}
				);
			// volumetricLineWidth and volumetricLineSpeed hold the same six values, 1.57 down to
			// 0.42, as do volumetricLineMinAlpha and volumetricLineFadeOffSpeed at 0.23 down to
			// 0.18. Both aim-dot rows are zero in every slot.
			case WeaponType.THUNDERBOLT:
				return new WeaponStats(weaponLevel, type,
					//firepower
					new[]{70, 70, 75, 80, 85, 90},
					//coinsPrice
					new[]{40, 40, 70, 180, 450, 1000},
					//cashPrice
					new[]{1, 1, 1, 1, 1, 1},
					//fireRate
					new[]{2.5f, 2.2f, 2.0f, 1.8f, 1.6f, 1.4f},
					//spreadAngle
					new[]{0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f},
					//reloadTime
					new[]{600, 650, 700, 750, 800, 900},
					//volumetricLineWidth
					new[]{1.57f, 1.3f, 1.1f, 0.9f, 0.7f, 0.42f},
					//volumetricLineMinAlpha
					new[]{0.23f, 0.22f, 0.21f, 0.2f, 0.19f, 0.18f},
					//volumetricLineSpeed
					new[]{1.57f, 1.3f, 1.1f, 0.9f, 0.7f, 0.42f},
					//volumetricLineFadeOffSpeed
					new[]{0.23f, 0.22f, 0.21f, 0.2f, 0.19f, 0.18f},
					//aimDotMinScale
					new[]{0f, 0f, 0f, 0f, 0f, 0f},
					//aimDotMaxScale
					new[]{0f, 0f, 0f, 0f, 0f, 0f},
					//speedCoeff
					new[]{1f, 1f, 1f, 1f, 1f, 1f},
					//levelCoeff
					new[]{1f, 1.1f, 1.2f, 1.3f, 1.4f, 1.5f},
					//price
					new[]{50f,50f,60f,70f,80f,90f}
				);
			// firepower starts at 300, the highest here, while coinsPrice rises only from 80 to
			// 100. Every row from fireRate through levelCoeff, including the all-zero fireRate, is
			// the same as in HARRIS_HEAVY_50.
			case WeaponType.LR_WEAPON:
				return new WeaponStats(weaponLevel, type,
					//firepower
					new[]{300, 300, 350, 400, 450, 500},
					//coinsPrice
					new[]{80, 80, 85, 90, 95, 100},
					//cashPrice
					new[]{1, 1, 1, 1, 1, 1},
					//fireRate
					new[] {0f, 0f, 0f, 0f, 0f, 0f},
					//spreadAngle
					new[] {0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f},
					//reloadTime
					new[] {550, 600, 650, 700, 750, 800},
					//volumetricLineWidth
					new[] {3f, 2.75f, 2.5f, 2.25f, 2f, 1.75f},
					//volumetricLineMinAlpha
					new[] {0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f},
					//volumetricLineSpeed
					new[] {0.4f, 0.35f, 0.3f, 0.25f, 0.2f, 0.15f},
					//volumetricLineFadeOffSpeed
					new[] {0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f},
					//aimDotMinScale
					new[] {0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f},
					//aimDotMaxScale
					new[] {0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f},
					//speedCoeff
					new[] {1f, 1f, 1f, 1f, 1f, 1f},
					//levelCoeff
					new[] {1f, 1.1f, 1.2f, 1.3f, 1.4f, 1.5f},
					//price
					new[]{50f,50f,60f,70f,80f,90f}
				);
            // Reached when the parsed value names a WeaponType member without a case, or is a
            // numeric value with no matching member. It returns a parameterless WeaponStats with
            // weaponLevel ignored rather than throwing, so callers get an object in either case
            // and cannot tell from the call alone that no table matched.
            default:
		        return new WeaponStats();
        }
    }
}
