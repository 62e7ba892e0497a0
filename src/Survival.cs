using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The survival arena screen. An arena's button makes it the current area and opens its briefing
/// (name and difficulty) over the arena panel; the briefing's start button takes the hunt there.
/// </summary>
public class Survival : MonoBehaviour
{
	[System.Serializable]
	public class ArenaParameters
	{
		public Locations location;
		public string name;
		/// <summary>The arena's difficulty, shown by the SurvivalLevel icons of the same level.</summary>
		public int level;
		public Button button;
	}

	public List<ArenaParameters> arenas;
	public GameObject panel;
	public string briefingMenuName = "SurvivalBriefing";
	public exSpriteFont arenaName;
	public Transform levelsParent;

	public Locations currentArea;
	public bool briefingPanelIsOpen;

	private static Survival ins;

	/// <summary>
	/// Found on first use, also while its screen is closed (inactive), so the mission briefing can
	/// read the arenas.
	/// </summary>
	public static Survival Ins
	{
		get
		{
			if (ins == null)
			{
				Object[] found = Resources.FindObjectsOfTypeAll(typeof(Survival));
				if (found.Length > 0)
				{
					ins = (Survival)found[0];
				}
			}
			return ins;
		}
	}

	void Awake()
	{
		foreach (ArenaParameters arena in arenas)
		{
			Locations location = arena.location;
			arena.button.ButtonUp += (obj) => ShowBriefing(location);
		}
	}

	/// <summary>
	/// The arena of that location; null if the screen lists none.
	/// </summary>
	public ArenaParameters FindArenaParameters(Locations location)
	{
		return arenas.Find(x => x.location == location);
	}

	/// <summary>
	/// Shows the arena panel; sent by MenuManager when the screen opens, and called when the
	/// briefing is closed.
	/// </summary>
	public void ShowPanel()
	{
		briefingPanelIsOpen = false;
		panel.SetActive(true);
	}

	private void ShowBriefing(Locations location)
	{
		currentArea = location;
		ArenaParameters arena = FindArenaParameters(location);
		arenaName.text = arena.name;
		foreach (SurvivalLevel icon in levelsParent.GetComponentsInChildren<SurvivalLevel>(true))
		{
			icon.gameObject.SetActive(icon.level == arena.level);
		}

		panel.SetActive(false);
		briefingPanelIsOpen = true;
		MenuManager.Instance.OpenMenu(briefingMenuName);
	}
}
