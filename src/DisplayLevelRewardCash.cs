/*
 * Runs the gained-cash animation of whichever end screen, normal or survival, is the current menu
 * by name; on any other menu it does nothing.
 */
using UnityEngine;

public class DisplayLevelRewardCash : DisplayItemCount {
	protected override void EnableAnimatedText ()
	{

		if(EndGame.Instance!=null && MenuManager.Instance.CurrentMenu.name =="EndScreen")
		{
			EndGame.Instance.AnimateGainedCash();
		}
		else if(EndGameSurvival.Instance!=null && MenuManager.Instance.CurrentMenu.name=="SurvivalEndScreen")
		{
			EndGameSurvival.Instance.AnimateGainedCash();
		}


	}
}
