using UnityEngine;

/// <summary>
/// A spot a unit stands on to attack; used while a unit holds it.
/// </summary>
public class UnitAttackPoint : MonoBehaviour
{
	public bool used;
}
