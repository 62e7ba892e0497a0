using UnityEngine;

/// <summary>
/// An entry of the spawner's pool: the spawner keeps count units of this prefab alive, picks among
/// the entries that lack units by weight, and sends aggressive ones straight to the attack.
/// </summary>
public class UnitToSpawn
{
	public Transform prefab;
	public float weight;
	public int count;
	public bool aggressive;

	public UnitToSpawn(Transform prefab, float weight, int count, bool aggressive)
	{
		this.prefab = prefab;
		this.weight = weight;
		this.count = count;
		this.aggressive = aggressive;
	}
}
