/*
 * Opens the daily popup with daily cleared; OpenPopup sets it again only when today's ticket is
 * still ungiven.
 */
using UnityEngine;
using IAP;

public class OpenTicketCommand : ButtonCommand {

	protected override void HandlePressed (Button button)
	{
	    DailyReward.instance.daily = false;
        DailyReward.instance.OpenPopup();
		base.HandlePressed(button);
	}
}
