/*
 * Grants the prize shown in the lottery popup when its button is pressed. It reads the reward
 * kind, item and cash amount that DailyRewardPrize's ShowPrize and ReadyAcceptPrizeButton leave in
 * the static fields beforehand.
 */
using UnityEngine;
using IAP;

public class CollectPrizeCommand : ButtonCommand {

    public static GameItemID itemID;
    public static Items item = Items.NONE;
    public static RewardType rewardType;
    public static int cashReward;

    protected override void HandlePressed (Button button)
	{
        switch (rewardType)
        {
            case RewardType.item:
                // An item prize is recorded twice: once through the shop's item entry and once as
                // a store game item.
                ShopCont.Instance.FoundItem(item).BuyOne(1);
                StoreManager.Instance.AddGameItems(itemID, 1);
                break;
            case RewardType.cash:
                StoreManager.Instance.SetCurrencyCount(StoreManager.Instance.CurrencyCount + cashReward);
                break;
            case RewardType.other:
                break;
            default: break;
        }

		base.HandlePressed(button);
	}
}
