using System;
using UnityEngine;

/// <summary>
/// The level's statistics for the end screen: kills, headshots, coins, shots fired and hit, and
/// damage taken. Kills are announced to the mission events through EventEnemyKilled.
/// </summary>
public class GameStatsGatherer : MonoBehaviour
{
	public static GameStatsGatherer instance;

	public int kills;
	public int hs;
	public int coins;
	public int shotsFired;
	public int shotsHitted;
	public float damageTaken;

	public event Action<UnitBase> EventEnemyKilled;
	public event Action EventEnemyGotToTarget;

	void Awake()
	{
		instance = this;
	}

	public void EnemyKilled(UnitBase unit)
	{
		kills++;
		if (EventEnemyKilled != null)
		{
			EventEnemyKilled(unit);
		}
	}

	public void CoinsGathered(int value)
	{
		coins += value;
	}

	public void ShootFired()
	{
		shotsFired++;
	}

	public void ShotHitted()
	{
		shotsHitted++;
	}

	public void TakeDamage(float amount)
	{
		damageTaken += amount;
	}
}
