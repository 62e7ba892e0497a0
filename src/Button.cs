using System;
using UnityEngine;

/// <summary>
/// The game's menu button: a Clicker whose press raises ButtonDown and whose raised press (after
/// the release animation) raises ButtonUp.
/// </summary>
public class Button : Clicker
{
	public event Action<Button> ButtonDown;
	public event Action<Button> ButtonUp;

	public ButtonAnimationType buttonAnimationType;
	public GameObjectAnimation gameObjectAnimation;

	public override void Start()
	{
		base.Start();
		EOnClick += HandleClick;
		EOnPress += HandlePress;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		EOnClick -= HandleClick;
		EOnPress -= HandlePress;
	}

	void HandleClick(Camera pressedCamera)
	{
		if (ButtonDown != null) ButtonDown(this);
	}

	void HandlePress(string buttonName, Clicker button, Camera pressedCamera)
	{
		if (ButtonUp != null) ButtonUp(this);
	}
}
