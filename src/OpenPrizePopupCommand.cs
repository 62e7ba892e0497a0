/*
 * Opens the ticket board for a ticket the player owns. Pressing the button restores the scratch
 * meshes and sets the card index to -1, so PaintVertices waits for a new card, then asks
 * DailyReward to check tickets.
 */
using UnityEngine;
using IAP;

public class OpenPrizePopupCommand : ButtonCommand {

    private PaintVertices paintVertices;

    protected override void Awake()
    {
        paintVertices = FindObjectOfType<PaintVertices>();
        base.Awake();
    }

    protected override void HandlePressed (Button button)
	{
        if (paintVertices != null)
        {
            paintVertices.Reset();
        }

        DailyReward.instance.index = -1;
        DailyReward.instance.OpenPopup(true);

		base.HandlePressed(button);
	}
}
