using UnityEngine;

/// <summary>
/// The HUD's button manager: its camera draws the HUD, and every QButton's tap and hold is raised
/// through its static events.
/// </summary>
public class QGUIManager : MonoBehaviour
{
	public delegate void ButtonPressed(QButton button);

	/// <summary>A tap on a HUD button.</summary>
	public static event ButtonPressed E_ButtonPressed;
	/// <summary>Each frame a HUD button is held down.</summary>
	public static event ButtonPressed E_ButtonHold;

	public static QGUIManager instance;

	public Camera GUICamera;

	void Awake()
	{
		instance = this;
	}

	internal static void RaisePressed(QButton button)
	{
		if (E_ButtonPressed != null) E_ButtonPressed(button);
	}

	internal static void RaiseHold(QButton button)
	{
		if (E_ButtonHold != null) E_ButtonHold(button);
	}
}
