/*
 * A unit the player must defend. It takes damage, plays a random hit sound if its source is idle,
 * and shows the losing end screen once health reaches zero. Enemies ask it for attack points,
 * either at random or the nearest unused one. When none of its own points is free, it falls back
 * to the pickup's points.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProtectedObject : UnitBase
{
	public List<UnitAttackPoint> attackPoints;

	public Transform carBase;

	public ObjectShake objectShake;

	public bool hasHealthBar = true;

	public AudioSource sound;

	public override void InitializeUnit()
	{
		// The inspector health value becomes the maximum, so this must run before any damage is
		// taken.
		maxHealth = health;
		if (hasHealthBar)
		{
			ProtectedHealthBar.CreateNewHealthBar(this);
		}
		awakeTime = Time.time;
	}

	public virtual void TakeDamage(float damage)
	{
		health -= damage;
		if (receiveHitsSounds.Count > 0 && sound != null && !sound.isPlaying)
		{
			sound.clip = receiveHitsSounds[Random.Range(0, receiveHitsSounds.Count)];
			sound.Play();
		}
		if (health <= 0f)
		{
			Death();
		}
	}

	public override void Death()
	{
		SniperEngineGUI.instance.ShowEndGameScreen(false);
		SniperSoundController.instance.PlaySound("lastBreath");
	}

	public virtual UnitAttackPoint GetRandomnFreePoint()
	{
		// Makes at most 20 random tries, so it can return null even when a free point exists.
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

	public virtual UnitAttackPoint GetClosestFreePoint(Vector3 position)
	{
		UnitAttackPoint closestPoint = null;
		float closestDistance = float.MaxValue;
		foreach (UnitAttackPoint attackPoint in attackPoints)
		{
			if (Vector3.Distance(attackPoint.transform.position, position) < closestDistance && !attackPoint.used)
			{
				closestDistance = Vector3.Distance(attackPoint.transform.position, position);
				closestPoint = attackPoint;
			}
		}
		// The fallback measures from this object's position, not the caller's.
		if (closestPoint == null)
		{
			closestPoint = PickupController.instance.pickup.GetClosestFreePoint(base.transform.position);
		}
		return closestPoint;
	}

	public void ShakeSLR(float time = 0.3f)
	{
		objectShake.shake = time;
	}
}
