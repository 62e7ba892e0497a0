/*
 * Runs a vehicle's equipped defences and the enemy attack points around it. SetPickup switches on
 * fence, support and weapon models from upgrade levels and scales
 * PlayerController.damageMultiplierByDefence. When the player takes a hit, ActivateDefense fires
 * one armed weapon against the enemies Spawner returns for a 10-unit area around the vehicle. The
 * flag deffenseActivated is shared by both weapon coroutines, so only one of them runs at a time.
 * Enemy units claim slots through GetRandomnFreePoint or GetClosestFreePoint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pickup : MonoBehaviour
{
	/// <summary>
	/// Slots that enemy units can take around the vehicle; each slot's used flag decides whether
	/// the two lookup methods may return it.
	/// </summary>
	public List<UnitAttackPoint> attackPoints;

	public Transform fenceLvl1;

	public Transform fenceLvl2;

	public Transform fenceLvl3;

	public Transform supportLvl1;

	public Transform supportLvl2;

	public Transform flamethrower;

	public Transform highVoltage;

	public Transform spikes;

	public Transform firePoint;

	public Transform platform;

	public Transform carBase;

	public List<Transform> forAnimation;

	private bool highVoltageUsed;

	private bool flamethrowerUsed;

	/// <summary>
	/// Set while a flamethrower or high-voltage coroutine runs, so ActivateDefense does nothing
	/// until that coroutine clears it.
	/// </summary>
	private bool deffenseActivated;

	private bool flamethrowerActive;

	private bool highVoltageActive;

	private bool spikesActive;

	public void Start()
	{
	}

	/// <summary>
	/// Fires at most one weapon per call, in fixed priority: flamethrower, then high voltage, then
	/// spikes. A weapon counts as armed only if SetPickup enabled it.
	/// </summary>
	public void ActivateDefense()
	{
		if (deffenseActivated)
		{
			return;
		}
		if (flamethrowerActive && !flamethrowerUsed)
		{
			FlamethrowerFire();
		}
		else if (highVoltageActive && !highVoltageUsed)
		{
			ElectricFenseFire();
		}
		else if (spikesActive)
		{
			Spikes();
		}
	}

	public void StartAnimation()
	{
		foreach (Transform item in forAnimation)
		{
			item.gameObject.SetActive(true);
		}
	}

	public void EndAnimation()
	{
		foreach (Transform item in forAnimation)
		{
			item.gameObject.SetActive(false);
		}
	}

	public void Spikes()
	{
		// Spikes hit on every activation with no cooldown: 3% of each enemy's max health, so a
		// 200-health enemy loses 6.
		List<UnitBase> enemiesInArea = Spawner.instance.GetEnemiesInArea(base.transform.position, 10f);
		foreach (UnitBase item in enemiesInArea)
		{
			// Once car health is 0, the spikes stop damaging and their flag on each enemy is
			// switched off.
			if (PlayerController.instance.healthCar > 0f)
			{
				item.spikesEnabled = true;
				item.TakeDamage(item.maxHealth * 0.03f, base.transform.position, item.transform.position - base.transform.position);
			}
			else
			{
				item.spikesEnabled = false;
			}
		}
	}

	public void FlamethrowerFire()
	{
		if (flamethrower.gameObject.activeSelf && !flamethrowerUsed)
		{
			flamethrowerUsed = true;
			// The coroutine is started by its method name as a string, so renaming
			// FlamethrowerFireCoroutine would leave this call with nothing to start.
			StartCoroutine("FlamethrowerFireCoroutine");
		}
	}

	private IEnumerator FlamethrowerFireCoroutine()
	{
		deffenseActivated = true;
		ParticleSystem[] particles = flamethrower.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem p in particles)
		{
			p.Play();
		}
		// Five ticks one second apart, each dealing 8% of max health, for 40% in all to an enemy
		// that stays in range. The area is searched again on each tick, so enemies that arrive
		// later are hit too.
		for (int i = 0; i < 5; i++)
		{
			List<UnitBase> hitedUnits = Spawner.instance.GetEnemiesInArea(base.transform.position, 10f);
			foreach (UnitBase hitedUnit in hitedUnits)
			{
				hitedUnit.RunForSec(6f);
				hitedUnit.TakeDamage(hitedUnit.maxHealth * 0.08f, base.transform.position, hitedUnit.transform.position - base.transform.position);
				ParticleSystem flame = hitedUnit.GetComponentInChildren<ParticleSystem>();
				if (flame != null)
				{
					flame.Play();
				}
			}
			yield return new WaitForSeconds(1f);
		}
		foreach (ParticleSystem p in particles)
		{
			p.Stop();
		}
		// Clearing both flags re-arms the flamethrower for the next hit the player takes.
		deffenseActivated = false;
		flamethrowerUsed = false;
	}

	public void ElectricFenseFire()
	{
		if (highVoltage.gameObject.activeSelf && !highVoltageUsed)
		{
			highVoltageUsed = true;
			StartCoroutine("ElectricFenseFireCoroutine");
		}
	}

	private IEnumerator ElectricFenseFireCoroutine()
	{
		deffenseActivated = true;
		ParticleSystem[] particles = highVoltage.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem p in particles)
		{
			p.Play();
			// The sound call sits inside the loop, so it runs once per child particle system, and
			// StopSound below does the same.
			SniperSoundController.instance.PlaySound("Minigun", 1f, 0.1f, string.Empty);
		}
		// Two ticks at 7% each, 14% of max health in total, with a shorter RunForSec than the
		// flamethrower.
		for (int i = 0; i < 2; i++)
		{
			List<UnitBase> hitedUnits = Spawner.instance.GetEnemiesInArea(base.transform.position, 10f);
			foreach (UnitBase hitedUnit in hitedUnits)
			{
				hitedUnit.RunForSec(4f);
				hitedUnit.TakeDamage(hitedUnit.maxHealth * 0.07f, base.transform.position, hitedUnit.transform.position - base.transform.position);
			}
			yield return new WaitForSeconds(1f);
		}
		foreach (ParticleSystem p in particles)
		{
			p.Stop();
			SniperSoundController.instance.StopSound("Minigun");
		}
		deffenseActivated = false;
		highVoltageUsed = false;
	}

	public void Shake()
	{
	}

	public void SetPickup(int fenceLvl, int supportLvl, bool flamethrowerEnabled, bool highVoltageEnabled, bool spikesEnabled)
	{
		// Fence levels other than 1 to 3 add nothing. Each call multiplies the multiplier again,
		// so calling SetPickup twice compounds the reduction.
		switch (fenceLvl)
		{
		case 1:
			fenceLvl1.gameObject.SetActive(true);
			PlayerController.instance.damageMultiplierByDefence *= 0.8f;
			break;
		case 2:
			fenceLvl2.gameObject.SetActive(true);
			PlayerController.instance.damageMultiplierByDefence *= 0.5f;
			break;
		case 3:
		{
			fenceLvl3.gameObject.SetActive(true);
			platform.gameObject.SetActive(true);
			// Level 3 lifts the fire point by 2 units. The camera is attached to the fire point at
			// the end of this method, so it takes the raised height.
			firePoint.transform.position += new Vector3(0f, 2f, 0f);
			PlayerController.instance.damageMultiplierByDefence *= 0.25f;
			break;
		}
		}
		switch (supportLvl)
		{
		case 1:
			supportLvl1.gameObject.SetActive(true);
			break;
		case 2:
			supportLvl2.gameObject.SetActive(true);
			// Support level 2 subtracts rather than multiplies: starting from 1 with fence 3, 1 ×
			// 0.25 − 0.07 = 0.18.
			PlayerController.instance.damageMultiplierByDefence -= 0.07f;
			break;
		}
		if (flamethrowerEnabled)
		{
			flamethrowerActive = true;
			flamethrower.gameObject.SetActive(true);
		}
		if (highVoltageEnabled)
		{
			highVoltageActive = true;
			highVoltage.gameObject.SetActive(true);
		}
		if (spikesEnabled)
		{
			spikesActive = true;
			spikes.gameObject.SetActive(true);
		}
		// The camera becomes a child of the fire point at zero offset, so from now on it moves
		// with the vehicle.
		CameraLook.instance.transform.parent = firePoint;
		CameraLook.instance.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// Makes up to 20 random picks and can return null even while a free slot exists. It returns
	/// null straight away when the list is empty.
	/// </summary>
	public UnitAttackPoint GetRandomnFreePoint()
	{
		for (int i = 0; i < 20 && attackPoints.Count > 0; i++)
		{
			int index = Random.Range(0, attackPoints.Count);
			if (!attackPoints[index].used)
			{
				return attackPoints[index];
			}
		}
		return null;
	}

	/// <summary>
	/// Scans every slot and keeps the nearest unused one. It returns null when every slot is used
	/// or the list is empty.
	/// </summary>
	public UnitAttackPoint GetClosestFreePoint(Vector3 position)
	{
		UnitAttackPoint result = null;
		float closestDistance = float.MaxValue;
		foreach (UnitAttackPoint attackPoint in attackPoints)
		{
			if (Vector3.Distance(attackPoint.transform.position, position) < closestDistance && !attackPoint.used)
			{
				closestDistance = Vector3.Distance(attackPoint.transform.position, position);
				result = attackPoint;
			}
		}
		return result;
	}
}
