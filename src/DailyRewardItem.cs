/*
 * Describes one prize card on the ticket board. Its Awake turns the card's itemType into a cash
 * amount and a display name from two fixed tables, which DailyRewardPrize later shows and passes
 * on as the cash reward.
 */
using UnityEngine;
using System.Collections.Generic;

public class DailyRewardItem : GUIItem
{
    [HideInInspector]
    public int cashValue;
    public PrizeItems itemType = PrizeItems.HealthSmall;
    public string prizeName = string.Empty;

    public static DailyRewardItem instance;

    /// <summary>
    /// Only the three gold kinds carry cash, so every other kind gets 0 in Awake.
    /// </summary>
    private static readonly Dictionary<PrizeItems, int> rewardCashValue = new Dictionary<PrizeItems, int>
    {
        { PrizeItems.GoldLarge, 1000},
        { PrizeItems.GoldMedium, 500},
        { PrizeItems.GoldSmall, 250},
    };

    private static readonly Dictionary<PrizeItems, string> prizeNameDictionary = new Dictionary<PrizeItems, string>
    {
        { PrizeItems.BaitGreen, "A SMALL POWER BAIT!"},
        { PrizeItems.BaitMeat, "A BOX OF MEAT!"},
        { PrizeItems.BaitRed, "A HIGHT POWER BAIT!"},
        { PrizeItems.BaitYellow, "A MEDIUM POWER BAIT!"},
        { PrizeItems.GoldLarge, "GOLD!"},
        { PrizeItems.GoldMedium, "GOLD!"},
        { PrizeItems.GoldSmall, "GOLD!"},
        { PrizeItems.HealthLarge, "A LARGE PACK OF MEDS!"},
        { PrizeItems.HealthMedium, "A MEDIUM PACK OF MEDS!"},
        { PrizeItems.HealthSmall, "A SMALL PACK OF MEDS!"},
    };

    void Awake()
    {
        if (rewardCashValue.ContainsKey(itemType))
        {
            cashValue = rewardCashValue[itemType];
        }
        else
        {
            cashValue = 0;
        }

        // Kinds missing from the name table keep the prizeName set on the object. For
        // AdrenalineShot and AED, that means whatever the inspector holds.
        if (prizeNameDictionary.ContainsKey(itemType))
        {
            prizeName = prizeNameDictionary[itemType];
        }
    }
}
