using UnityEngine;

/// <summary>
/// A HUD button ("FireButton", "AimButton", "ReloadButton", "PauseButton", "SwapButton"...): a
/// Clicker whose tap raises its pressed event and QGUIManager.E_ButtonPressed, and which raises
/// QGUIManager.E_ButtonHold each frame it is held down.
/// </summary>
public class QButton : Clicker
{
	public event QGUIManager.ButtonPressed pressed;

	public override void Start()
	{
		base.Start();
		EOnClick += HandleClick;
		EOnStill += HandleStill;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		EOnClick -= HandleClick;
		EOnStill -= HandleStill;
	}

	void HandleClick(Camera pressedCamera)
	{
		if (pressed != null) pressed(this);
		QGUIManager.RaisePressed(this);
		QGUIManager.RaiseHold(this);
	}

	void HandleStill(Camera pressedCamera)
	{
		QGUIManager.RaiseHold(this);
	}
}
