/*
 * Runs the lottery-ticket popup. Once server time arrives, it gives at most one free ticket per
 * server date, marked by a 1 under a yy-MM-dd key in remote prefs, and opens the ticket board. The
 * second OpenPopup overload opens the same board for a ticket the player already owns. A cached
 * ticket count is kept current through the store's purchase and use events. The daily flag chooses
 * which texts SetupTexts shows, and other classes reach this object through the static instance.
 */
using UnityEngine;
using IAP;
using System;
using PluginAgents;

public class DailyReward : MonoBehaviour {

	public int index = -1;
    public Button ticketButton;
    [HideInInspector]
    public bool daily;
	public exSprite image;
	public exSpriteFont title;
	public exSpriteFont textBody;
    
	public GameObjectAnimation anim;

    public static DailyReward instance;
    private DateTime currentDate;

    private int LotteryTicketsCount;
    private bool connectionAvaliable;

	void Awake()
	{
        instance = this;
		DateTimeFromServer dateTimeFromServer = (DateTimeFromServer)GameObject.FindObjectOfType(typeof(DateTimeFromServer));
        // Only a successful reply calls OpenPopup. On failure currentDate stays default(DateTime),
        // so a later OpenPopup call checks and marks the key for 0001-01-01, that is "01-01-01".
        dateTimeFromServer.GetServerTime(onServerTimeGet_Success, onServerTimeGet_Failed);
		if (StoreManager.Instance != null)
		{
			LotteryTicketsCount = StoreManager.Instance.GetGameItemCount(GameItemID.LOTTERY_TICKET_1);
			StoreManager.Instance.GameItemPurchased += HandleGameItemChange;
			StoreManager.Instance.GameItemUsed += HandleGameItemChange;
		}
	}

    private void onServerTimeGet_Failed()
    {
        connectionAvaliable = false;
    }

    private void onServerTimeGet_Success(DateTime dateTime)
    {
        connectionAvaliable = true;
        currentDate = dateTime;
        OpenPopup();
    }

	void OnDestroy()
	{
		if (StoreManager.Instance != null)
		{
			StoreManager.Instance.GameItemPurchased -= HandleGameItemChange;
			StoreManager.Instance.GameItemUsed -= HandleGameItemChange;
		}
	}

	void HandleGameItemChange(GameItemID obj)
	{
		LotteryTicketsCount = StoreManager.Instance.GetGameItemCount(GameItemID.LOTTERY_TICKET_1);
	}

    void UpdatePrefs()
    {
        // Writes the mark for the server date only when it is not already 1.
        if (RemotePrefsAgent.GetInt(currentDate.ToString("yy-MM-dd"), 0) != 1)
        {
            RemotePrefsAgent.SetInt(currentDate.ToString("yy-MM-dd"), 1);
        }
    }

    private bool FirstTimePLay()
    {
        if (RemotePrefsAgent.GetInt(currentDate.ToString("yy-MM-dd"), 0) == 0)
        {
            return true;
        } 
        
        return false;
    }

    public void OpenPopup()
	{
        // Returns when today's ticket is already given, even while its popup is still daily.
        if (!FirstTimePLay())
        {
            return;
        }

		if (GameData.WasTutorial)
		{
            // Because of the early return above, this check is always true here, so this path
            // always shows the daily texts.
            if (FirstTimePLay()) daily = true;
            
			SetupTexts();
		    DailyRewardSlotsManager.instance.AddToPanel();

            UpdatePrefs();

            StoreManager.Instance.AddGameItems(GameItemID.LOTTERY_TICKET_1, 1);
            // Re-reads the count right after granting, so a later non-daily popup shows the new
            // total.
            LotteryTicketsCount = StoreManager.Instance.GetGameItemCount(GameItemID.LOTTERY_TICKET_1);
            MenuManager.Instance.OpenMenu("DailyReward", true);
		    // Counter++ reads the saved count through its getter, so every daily opening advances
		    // the five-step gold cycle in DailyRewardSlotsManager.
		    DailyRewardSlotsManager.Counter++;
		    anim.Play();
		}
	}

	public void OpenPopup(bool checkForTickets)
	{
		// With false this does nothing. With true it needs a cached ticket count above zero,
		// otherwise it shows the no-tickets popup instead.
		if (checkForTickets)
		{
			if (LotteryTicketsCount <= 0)
			{
				MenuManager.Instance.OpenMenu("NoTicketsPopup", true);
				return;
			}
			SetupTexts();
		    DailyRewardSlotsManager.instance.AddToPanel();
			// The board is filled even before the tutorial is done, but the menu, counter and
			// animation wait for it.
			if (GameData.WasTutorial)
			{
				MenuManager.Instance.OpenMenu("DailyReward", true);
			    DailyRewardSlotsManager.Counter++;
				anim.Play();
			}
		}
	}

	void SetupTexts()
	{
	    // When daily is set, the text is the free-ticket greeting with the image shown. Otherwise
	    // the text appends the cached count; for example, 3 tickets end in "LOTTERY TICKETS: 3".
	    if (daily)
	    {
	        title.text = "DAILY BONUS!";
	        textBody.text = "HELLO AGAIN! HERE'S YOUR FREE LOTTERY TICKET\nGOOD LUCK!";
            image.gameObject.SetActive(true);
	    }
	    else
	    {
	        title.text = "LOTTERY TICKET!";
	        textBody.text = "SCRACH TO WIN YOUR SPECIAL PRIZE!\nLOTTERY TICKETS: " + LotteryTicketsCount;
            image.gameObject.SetActive(false);
	    }
	}
}   
