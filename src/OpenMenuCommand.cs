/*
 * Opens menuName on press; when canOpenMenu is false, even the base press handling is skipped.
 */
using UnityEngine;

public class OpenMenuCommand : ButtonCommand {

	public string menuName;
	
	protected override void HandlePressed ( Button button )
	{
		if(!canOpenMenu)
			return;
		
		base.HandlePressed( button );
		MenuManager.Instance.OpenMenu( menuName , true);
	}
}
