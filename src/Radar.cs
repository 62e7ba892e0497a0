using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The HUD radar: a blip for each registered unit, placed by the unit's ground offset from the
/// camera as the camera faces (forward is up on the radar), range world units to the radar's
/// radius. Blips of dead units and of units beyond range are hidden; blips of destroyed units go.
/// </summary>
public class Radar : MonoBehaviour
{
	public static Radar instance;

	public Transform blipPrefab;
	public float range = 100f;
	public float radius = 1f;

	private List<UnitBase> units = new List<UnitBase>();
	private List<Transform> blips = new List<Transform>();

	void Awake()
	{
		instance = this;
	}

	public void AddUnitToRadar(UnitBase unit)
	{
		Transform blip = Instantiate(blipPrefab);
		blip.parent = transform;
		units.Add(unit);
		blips.Add(blip);
	}

	void Update()
	{
		Transform view = Camera.main.transform;
		for (int i = units.Count - 1; i >= 0; i--)
		{
			if (units[i] == null)
			{
				Destroy(blips[i].gameObject);
				units.RemoveAt(i);
				blips.RemoveAt(i);
				continue;
			}
			Vector3 offset = Quaternion.Euler(0f, -view.eulerAngles.y, 0f) * (units[i].transform.position - view.position);
			offset.y = 0f;
			blips[i].localPosition = new Vector3(offset.x, offset.z, 0f) * (radius / range);
			blips[i].gameObject.SetActive(units[i].aiAction != AIAction.DEAD && offset.magnitude <= range);
		}
	}
}
