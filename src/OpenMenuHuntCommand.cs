/*
 * Opens Survival if a window of that name is in the cycle; otherwise opens MissionMap or Levels
 * depending on an earlier menu.
 */
using UnityEngine;

public class OpenMenuHuntCommand : ButtonCommand {
	
	protected override void HandlePressed ( Button button )
	{
		base.HandlePressed( button );
		for(int i =0; i < MenuManager.Instance.WindowsInCycle; i++)
		{
			if(MenuManager.Instance.WindowsCycle[i].name == "Survival")
			{
				MenuManager.Instance.OpenMenu( "Survival" , true);
				return;
			}
		}
		
		if(MenuManager.Instance.WindowsInCycle > 1)
		{
			// Reads menuCycle's second-to-last entry, so with three entries it takes index 1.
			MenuWindow menu = MenuManager.Instance.menuCycle[MenuManager.Instance.menuCycle.Count-2];
			// When that entry is Levels, MissionMap opens; any other name opens Levels.
			if(menu.name == "Levels")
				MenuManager.Instance.OpenMenu( "MissionMap" , true);
			else
				MenuManager.Instance.OpenMenu( "Levels" , true);
			
		}
		else
			MenuManager.Instance.OpenMenu( "Levels" , true);
	}
}
