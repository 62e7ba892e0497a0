/*
 * Manages the prize pool behind the three scratch cards. It builds a list of candidate cards: base
 * items, baits once the bait launcher is bought, and gold while gold is allowed. It picks three
 * distinct prize kinds at random, places their cards in the three slots, and hands the won kind to
 * DailyRewardPrize when a slot is revealed. Whether gold may appear is kept across sessions in
 * PlayerPrefs and tied to a counter of daily openings. DailyReward, PaintVertices and the Counter
 * setter reach this object through the static instance.
 */
using IAP;
using UnityEngine;
using System.Collections.Generic;

public class DailyRewardSlotsManager : MonoBehaviour
{
    public List<DailyRewardItem> listAllItems;

    public List<DailyRewardItem> listBaits;
    public List<DailyRewardItem> listCash;

    [HideInInspector]
    public List<PrizeItems> listPickedItems;
    [HideInInspector]
    public List<Transform> listSlotsTransfroms;
    [HideInInspector]
    public List<Vector3> listSlotsInitPos; 

    [HideInInspector] 
    public PrizeItems itemWon;

    private DailyRewardItem prize;
    private PaintVertices paintVertices;

    private static bool _cashAlreadyPicked;
    private bool cashAdded;
    private static int _counter;
    private static bool _cashRemoved;

    /// <summary>
    /// Stored inverted: a saved 0 means true and the default 1 means false, so a fresh install
    /// starts with gold not yet picked.
    /// </summary>
    private static bool CashAlreadyPicked
    {
        get
        {
            _cashAlreadyPicked = PlayerPrefs.GetInt("CashAlreadyPicked", 1) == 0 ? true : false;
            return _cashAlreadyPicked;
        }
        set
        {
            _cashAlreadyPicked = value;
            PlayerPrefs.SetInt("CashAlreadyPicked", value ? 0 : 1);
        }
    }

    public static int Counter
    {
        get
        {
            _counter = PlayerPrefs.GetInt("Counter", 0);
            return _counter;
        }
        // Counting wraps at five. From a saved 4, Counter++ sets 5, which clears
        // CashAlreadyPicked, offers gold again and reassigns 0 through this setter, so 0 is what
        // gets saved. The 0 and 5 branches call AddCash on instance, so instance must be set
        // first.
        set
        {
            _counter = value;
            if (_counter == 0)
            {
                CashAlreadyPicked = false;
                instance.AddCash();
            }
            else if (_counter >= 5)
            {
                CashAlreadyPicked = false;
                instance.AddCash();
                Counter = 0;
            }
            PlayerPrefs.SetInt("Counter", _counter);
        }
    }

    /// <summary>
    /// Uses the same inverted storage as CashAlreadyPicked, where a saved 0 means true.
    /// </summary>
    private static bool CashRemoved
    {
        get
        {
            _cashRemoved = PlayerPrefs.GetInt("CashRemoved", 1) == 0 ? true : false;
            return _cashRemoved;
        }
        set
        {
            _cashRemoved = value;
            PlayerPrefs.SetInt("CashRemoved", value ? 0 : 1);
        }
    }

    public static DailyRewardSlotsManager instance;

    void Awake()
    {
        instance = this;
        Init();
        paintVertices = FindObjectOfType<PaintVertices>();
    }

    void Init()
    {
        // Baits join the pool only when the bait launcher purchase is recorded; gold is offered
        // next if it is allowed.
        if (StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_BAITLAUNCHER))
        {
            AddBaits();
        }
        AddCash();
        // Needs at least three slot transforms. Their starting local positions are where
        // ShowElemens places cards and what EnableClick matches against.
        listSlotsInitPos = new List<Vector3>();
        listSlotsInitPos.Add(listSlotsTransfroms[0].localPosition);
        listSlotsInitPos.Add(listSlotsTransfroms[1].localPosition);
        listSlotsInitPos.Add(listSlotsTransfroms[2].localPosition);
    }
    
    void AddBaits()
    {
        if (listAllItems != null && listBaits != null)
        {
            foreach (DailyRewardItem item in listBaits)
            {
                item.gameObject.SetActive(false);
                listAllItems.Add(item);
            }
        }
    }

    void AddCash()
    {
        // cashAdded belongs to this board, so gold is not appended twice to its list, and a reloaded
        // scene's fresh list gets its gold.
        if (CashAlreadyPicked || cashAdded)
        {
            return;
        }
        if (listAllItems != null && listCash != null)
        {
            foreach (DailyRewardItem item in listCash)
            {
                item.gameObject.SetActive(false);
                listAllItems.Add(item);
            }
            CashRemoved = false;
            cashAdded = true;
        }
    }

    void RemoveCash()
    {
        // Hides every gold card, drops it from the pool and records the removal. Clearing
        // cashAdded lets AddCash put the gold back later.
        foreach (DailyRewardItem item in listCash)
        {
            item.gameObject.SetActive(false);
        }

        listAllItems.RemoveAll(IsCash);
        CashRemoved = true;
        cashAdded = false;
    }

    private bool IsCash(DailyRewardItem currentItem)
    {
        return listCash.Contains(currentItem);
    }

    public void AddToPanel()
    {
        if (listPickedItems == null)
        {
            listPickedItems = new List<PrizeItems>();
        }
        // Gold leaves the pool once it has been won and comes back while it has not.
        if (CashAlreadyPicked && !CashRemoved)
        {
            RemoveCash();
        }
        else if (!CashAlreadyPicked && !cashAdded)
        {
            AddCash();
        }
        // Draws until three distinct kinds are picked, so the pool needs at least three different
        // kinds for this loop to end. Picks left from an earlier call are kept until AcceptPrize
        // clears them.
        while (listPickedItems.Count < 3)
        {
            PrizeItems item = PickItem();
            if (!listPickedItems.Contains(item))
            {
                listPickedItems.Add(item);
            }
        }
        ShowElemens();
    }

    private PrizeItems PickItem()
    {
        // Random.Range with int bounds excludes the upper bound, so every pool index can be drawn,
        // and a kind with more cards is drawn more often.
        return listAllItems[Random.Range(0, listAllItems.Count)].itemType;
    }

    void ShowElemens()
    {
        int index = 0;
        foreach (DailyRewardItem item in listAllItems)
        {
            // Every card except the current prize loses its collider, so no card can be clicked
            // until EnableClick turns one on.
            if (prize != item)
            {
                item.GetComponent<BoxCollider>().enabled = false;
            }

            if (listPickedItems.Contains(item.itemType))
            {
                item.gameObject.gameObject.SetActive(true);
                // Cards fill the slots in pool order, wrapping with the modulo; a kind with two
                // cards in the pool takes two slots.
                item.transform.localPosition = listSlotsInitPos[(index % listSlotsInitPos.Count)];
                item.ShowGUIItem();
                index++;
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Reveals the chosen card. It resets the scratch meshes, clears the daily flag and records the
    /// won kind, and a gold win marks gold as picked so later boards leave it out until the counter
    /// wraps.
    /// </summary>
    public void AcceptPrize(DailyRewardItem item) 
    {
        if (paintVertices != null)
        {
            paintVertices.Reset();
        }
        prize = item;
        DailyReward.instance.daily = false;
        foreach (PrizeItems type in listPickedItems)
        {
            if (prize == null)
                break;
            if (type == prize.itemType)
            {
                itemWon = type;
                if (itemWon == PrizeItems.GoldLarge || itemWon == PrizeItems.GoldSmall ||
                    itemWon == PrizeItems.GoldMedium)
                {
                    CashAlreadyPicked = true;
                }
                
            }
        }
        MenuManager.Instance.CloseMenu("DailyReward", false);
        MenuManager.Instance.OpenMenu("LotteryPrize", true);
        DailyRewardPrize.instance.ShowPrize(itemWon);
        // Clearing the picks makes the next AddToPanel draw a new set. Gold is pulled from the
        // pool here whatever was won, and AddToPanel adds it back while it is still allowed.
        listPickedItems.Clear();
        RemoveCash();
        prize = null;
    }

    public void EnableClick(int indexPosition)
    {
        foreach (DailyRewardItem item in listAllItems)
        {
            // Finds the slot by the card's local position; Unity's Vector3 == treats nearly equal
            // positions as equal. Once AcceptPrize has cleared the picks, later calls match
            // nothing.
            if (listPickedItems.Contains(item.itemType) && item.transform.localPosition == listSlotsInitPos[indexPosition])
            {
                item.GetComponent<BoxCollider>().enabled = true;

                prize = item;
                AcceptPrize(item);
                return;
            }
        }
    }
}
