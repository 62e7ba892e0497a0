/*
 * Shows the prize won on the lottery board and prepares the collect button. ShowPrize, called from
 * DailyRewardSlotsManager.AcceptPrize, shows only the cards of the won kind and sets the label and
 * the cash amount. ReadyAcceptPrizeButton then writes the reward kind and item ids into
 * CollectPrizeCommand's static fields, which that button reads when pressed.
 */
using IAP;
using UnityEngine;
using System.Collections.Generic;

public class DailyRewardPrize : MonoBehaviour
{
    PrizeItems type;
    public List<DailyRewardItem> items;
    public exSpriteFont prizeName;
    
    public static DailyRewardPrize instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowPrize(PrizeItems item)
    {
        // The type is kept so ReadyAcceptPrizeButton can run again on its own for the last shown
        // prize.
        type = item;

        foreach (DailyRewardItem drItem in items)
        {
            if (drItem.itemType == type)
            {
                drItem.gameObject.SetActive(true);
                // Gold cards put their amount first; for example, GoldMedium reads "500 GOLD!".
                // Other cards show only the name.
                if (drItem.cashValue > 0)
                {
                    prizeName.text = drItem.cashValue + " " + drItem.prizeName;
                }
                else
                {
                    prizeName.text = drItem.prizeName;
                }
                // Set only when a card matches, so with no match the earlier cashReward stays.
                // With several matches the last card wins, as it does for the label.
                CollectPrizeCommand.cashReward = drItem.cashValue;
                // Each matching card needs a GameObjectAnimation component for this Play call.
                GameObjectAnimation anim = (GameObjectAnimation)drItem.GetComponent(typeof(GameObjectAnimation));
                anim.Play();
            }
            else
            {
                drItem.gameObject.SetActive(false);
            }
        }

        ReadyAcceptPrizeButton();
    }

    public void ReadyAcceptPrizeButton()
    {
        switch (type)
        {
            case PrizeItems.HealthSmall:
                CollectPrizeCommand.itemID = GameItemID.HEALTHSMALL;
                CollectPrizeCommand.item = Items.HEALTHSMALL;
                CollectPrizeCommand.rewardType = RewardType.item;
                break;
            case PrizeItems.HealthMedium:
                CollectPrizeCommand.itemID = GameItemID.HEALTHMEDIUM;
                CollectPrizeCommand.item = Items.HEALTHMEDIUM;
                CollectPrizeCommand.rewardType = RewardType.item;
                break;
            case PrizeItems.HealthLarge:
                CollectPrizeCommand.itemID = GameItemID.HEALTHLARGE;
                CollectPrizeCommand.item = Items.HEALTHLARGE;
                CollectPrizeCommand.rewardType = RewardType.item;
                break;
            // Gold cases set only the kind. itemID and item keep whatever earlier prizes left, and
            // CollectPrizeCommand does not read them for cash.
            case PrizeItems.GoldLarge:
                CollectPrizeCommand.rewardType = RewardType.cash;
                break;
            case PrizeItems.GoldMedium:
                CollectPrizeCommand.rewardType = RewardType.cash;
                break;
            case PrizeItems.GoldSmall:
                CollectPrizeCommand.rewardType = RewardType.cash;
                break;
            // These two kinds are marked other, for which CollectPrizeCommand grants nothing.
            case PrizeItems.AdrenalineShot:
                CollectPrizeCommand.rewardType = RewardType.other;
                break;
            case PrizeItems.AED:
                CollectPrizeCommand.rewardType = RewardType.other;
                break;
            case PrizeItems.BaitGreen:
                CollectPrizeCommand.itemID = GameItemID.SMALLPOWERBAIT;
                CollectPrizeCommand.item = Items.SMALLPOWERBAIT;
                CollectPrizeCommand.rewardType = RewardType.item;
                break;
            case PrizeItems.BaitMeat:
                CollectPrizeCommand.itemID = GameItemID.MEATBOX;
                CollectPrizeCommand.item = Items.MEATBOX;
                CollectPrizeCommand.rewardType = RewardType.item;
                break;
            case PrizeItems.BaitRed:
                CollectPrizeCommand.itemID = GameItemID.HIGHPOWERBAIT;
                CollectPrizeCommand.item = Items.HIGHPOWERBAIT;
                CollectPrizeCommand.rewardType = RewardType.item;
                break;
            case PrizeItems.BaitYellow:
                CollectPrizeCommand.itemID = GameItemID.MEDIUMPOWERBAIT;
                CollectPrizeCommand.item = Items.MEDIUMPOWERBAIT;
                CollectPrizeCommand.rewardType = RewardType.item;
                break;
            // An unlisted kind only logs, so all three static fields keep their earlier values.
            default:
                Debug.LogError("Wrong prize enum.");
                break;
        }
    }
}
