using UnityEngine;

/// <summary>
/// A weapon's numbers at one upgrade level, picked from the six-level tables of
/// WeaponsDefinitions.GetWeaponStats. The shop's gun panel shows them, and WeaponsController arms
/// the gun with storePower as its damage.
/// </summary>
public class WeaponStats
{
	public float accuracy;

	public float storePower;

	public float rateOfFire;

	public int clipSize;

	public int coinsPrice;

	/// <summary>
	/// All zero: a weapon kind with no table.
	/// </summary>
	public WeaponStats()
	{
	}

	/// <summary>
	/// Keeps the entries at weaponLevel of the tables that have a field here: firepower as
	/// storePower, fireRate as rateOfFire, spreadAngle as accuracy, the reloadTime table as
	/// clipSize, and coinsPrice (the store's price of that level). The other tables have no reader.
	/// </summary>
	public WeaponStats(int weaponLevel, WeaponType type, int[] firepower, int[] coinsPrice, int[] cashPrice, float[] fireRate, float[] spreadAngle, int[] reloadTime, float[] volumetricLineWidth, float[] volumetricLineMinAlpha, float[] volumetricLineSpeed, float[] volumetricLineFadeOffSpeed, float[] aimDotMinScale, float[] aimDotMaxScale, float[] speedCoeff, float[] levelCoeff, float[] price)
	{
		storePower = firepower[weaponLevel];
		rateOfFire = fireRate[weaponLevel];
		accuracy = spreadAngle[weaponLevel];
		clipSize = reloadTime[weaponLevel];
		this.coinsPrice = coinsPrice[weaponLevel];
	}
}
