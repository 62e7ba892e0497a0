using UnityEngine;

/// <summary>
/// On each collider of a unit: the unit a hit on it belongs to, and the damage multiplier of the
/// part (10 or more counts as a headshot).
/// </summary>
public class UnitBodyPart : MonoBehaviour
{
	public UnitBase UnitBase;
	public float damageMultiplier = 1f;
}
