using UnityEngine;

/// <summary>
/// Game-wide settings and the mission chosen in the menu. The aiming sensitivity (0..1) and the
/// hand of the controls are kept across runs.
/// </summary>
public static class Conf
{
	public static int level;
	public static string loadLevel;
	public static Mission currentMission;

	public static float AimingSensitive
	{
		get { return PlayerPrefs.GetFloat("AimingSensitive", 0.5f); }
		set
		{
			PlayerPrefs.SetFloat("AimingSensitive", value);
			PlayerPrefs.Save();
		}
	}

	public static GameControlsEnum Control
	{
		get { return (GameControlsEnum)PlayerPrefs.GetInt("Control", (int)GameControlsEnum.RightHand); }
		set
		{
			PlayerPrefs.SetInt("Control", (int)value);
			PlayerPrefs.Save();
		}
	}
}
