using System;
using UnityEngine;

/// <summary>
/// Stars won in the story missions (the best count of each mission, kept in PlayerPrefs) and the
/// survival areas they unlock: one more area for every StarsPerLevel stars.
/// </summary>
public class LevelsCont : MonoBehaviour
{
	/// <summary>
	/// 31 missions of 3 stars each unlock the nine areas after the first.
	/// </summary>
	const int StarsPerLevel = 10;

	private static LevelsCont ins;

	public static LevelsCont Ins
	{
		get
		{
			if (ins == null)
			{
				ins = FindObjectOfType(typeof(LevelsCont)) as LevelsCont;
				if (ins == null)
					ins = new GameObject("LevelsCont").AddComponent<LevelsCont>();
			}
			return ins;
		}
	}

	/// <summary>
	/// The new total, raised when a mission's best star count grows.
	/// </summary>
	public static event Action<int> eventStarsChanged;

	public int NumberOfStars()
	{
		return PlayerPrefs.GetInt("Stars", 0);
	}

	public void SetStars(string mission, int stars)
	{
		int best = PlayerPrefs.GetInt(mission + "_Stars", 0);
		if (stars <= best)
			return;
		PlayerPrefs.SetInt(mission + "_Stars", stars);
		PlayerPrefs.SetInt("Stars", NumberOfStars() + stars - best);
		if (eventStarsChanged != null)
			eventStarsChanged(NumberOfStars());
	}

	/// <summary>
	/// True when the stars reach the price of the next locked area.
	/// </summary>
	public bool CanUnlockLevel()
	{
		return NumberOfStars() >= (PlayerPrefs.GetInt("UnlockedLevels", 0) + 1) * StarsPerLevel;
	}

	public void UnlockLevel()
	{
		PlayerPrefs.SetInt("UnlockedLevels", PlayerPrefs.GetInt("UnlockedLevels", 0) + 1);
	}
}
