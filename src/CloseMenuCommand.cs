using UnityEngine;

/// <summary>
/// On a popup's cancel button: closes the menu window the button is in.
/// </summary>
public class CloseMenuCommand : ButtonCommand
{
	protected override void HandlePressed(Button button)
	{
		base.HandlePressed(button);
		MenuManager.Instance.CloseMenu(GetComponentInParent<MenuWindow>());
	}
}
