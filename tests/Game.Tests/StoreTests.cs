/*
 * Exercises the coin store end to end. Each test builds a store scene through the StoreScene
 * helpers, drives it by direct calls on the StoreManager and ShopCont singletons and by taps at
 * world positions, then checks coin counts, ownership, PlayerPrefs keys and popup labels. In the
 * two-button popups a tap at x = -2 accepts the offer and a tap at x = 2 cancels it. The
 * singletons, PlayerPrefs and the static events outlive a single call, so a test that depends on
 * them clears the static flag or event it needs first. Each test steps the engine once after
 * setup, before its first purchase.
 */
using System.Collections.Generic;
using System.Globalization;
using IAP;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StoreTests : EngineTest
	{
		/// <summary>
		/// The coin label shows the saved count. 750 written under the Currency key before the menu
		/// loads is what it shows. A count set while the game scene is loaded (834) shows once the
		/// menu returns. A later change (600) reaches the live label without a frame being stepped.
		/// </summary>
		[Fact]
		public void CoinsAndStarsShowWhatTheStoreAndTheLevelsHold()
		{
			Engine.RegisterScene(UnitySceneManager.MenuSceneName, () =>
			{
				StoreScene.Build();
				new GameObject("TopBar").AddComponent<DisplayCash>().textCash = new GameObject("Cash").AddComponent<exSpriteFont>();
			});
			PlayerPrefs.SetInt("Currency", 750);
			Engine.LoadScene(UnitySceneManager.MenuSceneName);
			Assert.Equal("750", GameObject.Find("Cash").GetComponent<exSpriteFont>().text);
			Engine.LoadScene(UnitySceneManager.GameSceneName);
			StoreManager.Instance.SetCurrencyCount(834);
			Engine.LoadScene(UnitySceneManager.MenuSceneName);
			Assert.Equal("834", GameObject.Find("Cash").GetComponent<exSpriteFont>().text);
			StoreManager.Instance.SetCurrencyCount(600);
			Assert.Equal("600", GameObject.Find("Cash").GetComponent<exSpriteFont>().text);

			DisplayStars stars = new GameObject("Stars").AddComponent<DisplayStars>();
			stars.textStars = stars.gameObject.AddComponent<exSpriteFont>();
			DisplayStars.starsChanged = false;
			// Stars add up over the levels: 2 for Mission1 plus 3 for Mission2 is 5. The later 1
			// for Mission1 is below its 2, so the sum stays 5.
			LevelsCont.Ins.SetStars("Mission1", 2);
			LevelsCont.Ins.SetStars("Mission2", 3);
			LevelsCont.Ins.SetStars("Mission1", 1);
			Assert.Equal("5", stars.textStars.text);
		}

		/// <summary>
		/// MEATBOX costs 250 coins. With 100 coins the not-enough popup opens, shows the price and
		/// offers the small coin pack. Once the count reaches 400, the same request switches to the
		/// enough popup, and the buy leaves 400 - 250 = 150.
		/// </summary>
		[Fact]
		public void AConsumableIsBoughtWithCoinsOnceTheyCoverItsPrice()
		{
			StoreScene.Build();
			CurrencyMenusGameItem menus = StoreScene.GameItemMenus();
			StoreManager.Instance.SetCurrencyCount(100);
			List<GameItemID> bought = new List<GameItemID>();
			StoreManager.Instance.GameItemPurchased += bought.Add;
			int cancels = 0;
			CurrencyMenusGameItem.NothingBought += () => cancels++;
			Engine.Step(0.02f);

			ShopCont.Instance.BuyItem(Items.MEATBOX);
			Assert.True(StoreScene.IsOpen(CurrencyMenusGameItem.CommonCurrencyItemNotEnoughMenu));
			Assert.Equal("250", StoreScene.TextOf(menus.notEnoughCurrencyIAPCurrencyCount));
			Assert.Equal(IAPItemID.iap_coins_pack_small, menus.buyCoinsPackIAPCondition.itemID);
			Gui.Tap(new Vector3(-2f, 0f, 0f));                 // the coin pack is answered unpaid
			Assert.Equal(100, StoreManager.Instance.CurrencyCount);
			// Cancelling the not-enough popup raises the static NothingBought event, which the
			// cancels counter records.
			Gui.Tap(new Vector3(2f, 0f, 0f));
			Assert.Equal(1, cancels);
			StoreManager.Instance.AddGameItems(GameItemID.LOTTERY_TICKET_1, 1);   // the cancelled item is not credited by it
			// The ticket grant still raises GameItemPurchased, which is why the ticket leads the
			// bought list checked below.
			Assert.Equal(0, ShopCont.Instance.FoundItem(Items.MEATBOX).amount);

			ShopCont.Instance.BuyItem(Items.MEATBOX);
			// The popup follows the coin count. Raising it to 400 while the not-enough popup is
			// open replaces that popup with the enough popup for the same item.
			StoreManager.Instance.SetCurrencyCount(400);
			Assert.False(StoreScene.IsOpen(CurrencyMenusGameItem.CommonCurrencyItemNotEnoughMenu));
			Assert.True(StoreScene.IsOpen(CurrencyMenusGameItem.CommonCurrencyItemEnoughMenu));
			Assert.Equal("250", StoreScene.TextOf(menus.unlockCarDisplayIAPCurrencyCount));
			Gui.Tap(new Vector3(-2f, 0f, 0f));

			// One purchase counts as a single MEATBOX in the store but credits 10 to the shop
			// item's saved amount, and the popup closes after it.
			Assert.Equal(150, StoreManager.Instance.CurrencyCount);
			Assert.Equal(new[] { GameItemID.LOTTERY_TICKET_1, GameItemID.MEATBOX }, bought);
			Assert.Equal(1, StoreManager.Instance.GetGameItemCount(GameItemID.MEATBOX));
			Assert.Equal(10, PlayerPrefs.GetInt("MEATBOX_amount"));
			Assert.False(StoreScene.IsOpen(CurrencyMenusGameItem.CommonCurrencyItemEnoughMenu));
		}

		/// <summary>
		/// WOODPECKER is bought through the garage popups at 500 coins and GUN_MONOPOD through the
		/// item popups at 400. From 1000 coins the count runs 1000, 500, 100. A cancel neither
		/// charges coins nor marks the gun bought.
		/// </summary>
		[Fact]
		public void AGunAndATruckPartAreBoughtWithCoinsAndACancelBuysNothing()
		{
			StoreScene.Build();
			CurrencyMenus garage = StoreScene.Menus(CurrencyMenus.CommonEnoughCurrencyMenuName, CurrencyMenus.CommonNotEnoughCurrencyMenuName);
			CurrencyMenus parts = StoreScene.Menus(CurrencyMenus.CommonCurrencyItemEnoughMenu, CurrencyMenus.CommonCurrencyItemNotEnoughMenu);
			StoreManager.Instance.SetCurrencyCount(1000);
			List<Items> bought = new List<Items>();
			ShopCont.Instance.eventBoughtItem += item => bought.Add(item.item);
			int cancels = 0;
			CurrencyMenus.NothingBought += () => cancels++;
			Engine.Step(0.02f);

			ShopCont.Instance.BuyItem(Items.WOODPECKER);
			Assert.True(StoreScene.IsOpen(CurrencyMenus.CommonEnoughCurrencyMenuName));
			Gui.Tap(new Vector3(2f, 0f, 0f));
			Assert.False(StoreScene.IsOpen(CurrencyMenus.CommonEnoughCurrencyMenuName));
			Assert.Equal(1, cancels);
			Assert.Equal(1000, StoreManager.Instance.CurrencyCount);
			Assert.False(ShopCont.Instance.FoundItem(Items.WOODPECKER).IsBought());

			ShopCont.Instance.BuyItem(Items.WOODPECKER);
			Assert.Equal("500", StoreScene.TextOf(garage.unlockCarDisplayIAPCurrencyCount));
			Gui.Tap(new Vector3(-2f, 0f, 0f));
			Assert.Equal(500, StoreManager.Instance.CurrencyCount);
			// Buying the gun with coins records the iap_unlock_car_1 purchase as well as the shop
			// item's bought state.
			Assert.True(StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_1));
			Assert.True(ShopCont.Instance.FoundItem(Items.WOODPECKER).IsBought());
			Assert.False(StoreScene.IsOpen(CurrencyMenus.CommonEnoughCurrencyMenuName));

			ShopCont.Instance.BuyItem(Items.GUN_MONOPOD);
			Assert.Equal("400", StoreScene.TextOf(parts.unlockCarDisplayIAPCurrencyCount));
			Gui.Tap(new Vector3(-2f, 0f, 0f));
			Assert.Equal(100, StoreManager.Instance.CurrencyCount);
			Assert.True(ShopCont.Instance.FoundItem(Items.GUN_MONOPOD).IsBought());
			Assert.Equal(new[] { Items.WOODPECKER, Items.GUN_MONOPOD }, bought);
			// Neither successful buy raised NothingBought, so the count stays at the one cancel.
			Assert.Equal(1, cancels);
		}

		/// <summary>
		/// Each confirmed upgrade records the next upgrade purchase id and raises the level by one.
		/// iap_upgrade_car_1_1 lifts WOODPECKER from level 1 to 2 for 15 coins (100 → 85).
		/// iap_upgrade_car_1_2 lifts it from 2 to 3 for 40 coins (85 → 45). The stats panel
		/// refreshes the clip size to 90 and then to 120.
		/// </summary>
		[Fact]
		public void AnOwnedGunIsUpgradedStepByStepAndShowsItsNewStats()
		{
			StoreScene.Build();
			StoreScene.Menus(CurrencyMenus.UpgradeMenuName, CurrencyMenus.OtherNotEnoughCurrencyMenuName);
			GameObject panel = new GameObject("GunsParameters");
			// AddComponent on an inactive object holds back Awake and OnEnable until
			// SetActive(true), so the panel's fields are in place before it runs.
			panel.SetActive(false);
			GunsParameters stats = panel.AddComponent<GunsParameters>();
			stats.accuracy = new GameObject("Accuracy");
			stats.firepower = new GameObject("Firepower");
			stats.ammoReserve = new GameObject("Ammo");
			stats.clipSize = StoreScene.Text<exSpriteFont>(panel.transform);
			panel.SetActive(true);
			// Forcing iap_unlock_car_1 makes WOODPECKER owned without spending coins, so the 100
			// coins go only to upgrades.
			StoreManager.Instance.ForceUnlockIAP("iap_unlock_car_1");
			StoreManager.Instance.SetCurrencyCount(100);
			List<int> levels = new List<int>();
			ShopCont.eventUpgradeItem += item => levels.Add(item.level);
			PanelItems.currentItemToBuy = Items.WOODPECKER;     // as the shop panel sets it when the gun is shown
			Engine.Step(0.02f);
			Assert.Equal(1, ShopCont.Instance.FoundItem(Items.WOODPECKER).level);

			ShopCont.Instance.Upgrade();
			Assert.True(StoreScene.IsOpen(CurrencyMenus.UpgradeMenuName));
			Gui.Tap(new Vector3(-2f, 0f, 0f));
			Assert.True(StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_upgrade_car_1_1));
			Assert.Equal(85, StoreManager.Instance.CurrencyCount);
			Assert.Equal("90", stats.clipSize.text);
			// Firepower is drawn as the bar's x scale, which equals the level 2 storePower from
			// WeaponsDefinitions.
			Assert.Equal(WeaponsDefinitions.GetWeaponStats("WOODPECKER", 2).storePower, stats.firepower.transform.localScale.x);

			ShopCont.Instance.Upgrade();
			Gui.Tap(new Vector3(-2f, 0f, 0f));
			Assert.True(StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_upgrade_car_1_2));
			Assert.Equal(45, StoreManager.Instance.CurrencyCount);
			Assert.Equal(new[] { 2, 3 }, levels);
			Assert.Equal("120", stats.clipSize.text);
		}

		/// <summary>
		/// The tutorial is marked done, and the Equip menu opens on the owned WOODPECKER,
		/// FENCE_LVL_1 and FENCE_LVL_2. FENCE_LVL_1 is already equipped through its saved
		/// isInEquipment flag.
		/// </summary>
		[Fact]
		public void GunsGoIntoSlotsAndTruckPartsFitOnePerGroup()
		{
			StoreScene.Build();
			GameData.WasTutorial = true;
			StoreManager.Instance.ForceUnlockIAP("iap_unlock_car_1");
			StoreManager.Instance.ForceUnlockIAP("iap_FENCE_LVL_1");
			StoreManager.Instance.ForceUnlockIAP("iap_FENCE_LVL_2");
			PlayerPrefs.SetInt("FENCE_LVL_1_isInEquipment", 1);
			StoreScene.Equip(new[] { Items.WOODPECKER }, new[] { Items.FENCE_LVL_2, Items.FENCE_LVL_1 });
			Engine.Step(0.02f);
			Gui.menus.OpenMenu("Equip");
			Frames(2);

			// The equip tap puts the gun in the first gun slot, saved as Equip_Guns_0 together
			// with its isInEquipment flag. The tap at (-4, -1) clears both.
			Gui.Tap(new Vector3(0f, -3f, 0f));
			Assert.Equal("WOODPECKER", PlayerPrefs.GetString("Equip_Guns_0"));
			Assert.Equal(1, PlayerPrefs.GetInt("WOODPECKER_isInEquipment"));
			Assert.Equal(new[] { Items.WOODPECKER, Items.FENCE_LVL_1 }, Equipped());
			Gui.Tap(new Vector3(-4f, -1f, 0f));
			Assert.Equal("", PlayerPrefs.GetString("Equip_Guns_0"));
			Assert.Equal(0, PlayerPrefs.GetInt("WOODPECKER_isInEquipment"));

			// After the tap at (6, 4), the equip tap puts FENCE_LVL_2 on and takes FENCE_LVL_1
			// off, keeping one part per group. The same tap again takes FENCE_LVL_2 off and leaves
			// nothing equipped.
			Gui.Tap(new Vector3(6f, 4f, 0f));
			Gui.Tap(new Vector3(0f, -3f, 0f));
			Assert.Equal(new[] { Items.FENCE_LVL_2 }, Equipped());
			Assert.Equal(0, PlayerPrefs.GetInt("FENCE_LVL_1_isInEquipment"));
			Gui.Tap(new Vector3(0f, -3f, 0f));
			Assert.Empty(Equipped());
		}

		/// <summary>
		/// The fake date server answers with a date. Once the menu has it, the DailyReward popup
		/// opens, one ticket is credited and the day's PlayerPrefs key is set to 1.
		/// </summary>
		[Fact]
		public void TheServerDayGivesATicketThatIsScratchedForAPrize()
		{
			using (DateServer server = new DateServer("2026-03-07 10:00:00"))
			{
				StoreScene.Build();
				GameData.WasTutorial = true;
				DailyReward reward = StoreScene.Lottery();
				StoreScene.Until(() => StoreScene.IsOpen("DailyReward"));
				// The fake server recorded that the date was fetched with a plain GET request.
				Assert.Equal("GET http://time.example/date.php HTTP/1.1", server.lastRequest);
				Assert.Equal(1, StoreManager.Instance.GetGameItemCount(GameItemID.LOTTERY_TICKET_1));
				Assert.Equal(1, PlayerPrefs.GetInt("26-03-07"));
				Assert.Equal("DAILY BONUS!", reward.title.text);

				Engine.Step(0.02f);
				Gui.Tap(new Vector3(-3f, 1f, 0f));                       // scratches the first cover
				// Scratching uses the ticket up at once and opens the prize popup. The tap at (0,
				// -2) collects the prize, here one HEALTHSMALL, counted both in the store and in
				// the saved amount.
				Assert.Equal(0, StoreManager.Instance.GetGameItemCount(GameItemID.LOTTERY_TICKET_1));
				Assert.True(StoreScene.IsOpen("LotteryPrize"));
				Assert.Equal("A SMALL PACK OF MEDS!", DailyRewardPrize.instance.prizeName.text);
				Gui.Tap(new Vector3(0f, -2f, 0f));
				Assert.Equal(1, StoreManager.Instance.GetGameItemCount(GameItemID.HEALTHSMALL));
				Assert.Equal(1, PlayerPrefs.GetInt("HEALTHSMALL_amount"));

				// With no ticket left, the tap at (0, -4) replaces the reward board with
				// NoTicketsPopup. After a ticket is added, the same tap reopens the board, titled
				// as a plain ticket instead of the daily bonus.
				Gui.Tap(new Vector3(0f, -4f, 0f));
				Assert.True(StoreScene.IsOpen("NoTicketsPopup"));
				Assert.False(StoreScene.IsOpen("DailyReward"));

				StoreManager.Instance.SetCurrencyCount(100);
				StoreManager.Instance.AddGameItems(GameItemID.LOTTERY_TICKET_1, 1);
				Gui.Tap(new Vector3(0f, -4f, 0f));
				Assert.True(StoreScene.IsOpen("DailyReward"));
				Assert.Equal("LOTTERY TICKET!", reward.title.text);
				Engine.Step(0.02f);
				Gui.Tap(new Vector3(3f, 1f, 0f));
				Assert.Equal("250 GOLD!", DailyRewardPrize.instance.prizeName.text);
				Gui.Tap(new Vector3(0f, -2f, 0f));
				// The gold prize adds to the coins held: 100 + 250 = 350.
				Assert.Equal(350, StoreManager.Instance.CurrencyCount);
				Assert.Equal(0, StoreManager.Instance.GetGameItemCount(GameItemID.LOTTERY_TICKET_1));
			}
		}

		/// <summary>
		/// The button starts hidden and shows after one frame. Once the rated flag is saved, the
		/// success event hides it again.
		/// </summary>
		[Fact]
		public void TheRateButtonShowsOnceThePluginsAreReadyUntilThePlayerHasRated()
		{
			// Both static events are cleared so that only this RateButton's handlers are attached.
			// Invoking the success event below would throw a NullReferenceException if nothing had
			// subscribed.
			PluginManager.RateThisAppSuccessEvent = null;
			PluginManager.RateThisAppFailEvent = null;
			GameObject go = new GameObject("Rate");
			go.SetActive(false);
			RateButton rate = go.AddComponent<RateButton>();
			rate.button = new GameObject("RateButton");
			go.SetActive(true);
			Assert.False(rate.button.activeSelf);
			Engine.Step(0.02f);
			Assert.True(rate.button.activeSelf);

			PlayerPrefs.SetInt("RTASE", 1);                    // the plug-in's record that the player rated
			PluginManager.RateThisAppSuccessEvent();
			Assert.False(rate.button.activeSelf);
		}

		/// <summary>
		/// Affordability is inclusive: iap_unlock_car_1 costs 500, so 499 fails and 500 passes. An
		/// item with no coin price fails however many coins are held.
		/// </summary>
		[Fact]
		public void CoinPricesAreCheckedAndTheCheapestCoveringPackIsOffered()
		{
			StoreScene.Build();
			StoreManager store = StoreManager.Instance;
			store.SetCurrencyCount(499);
			Assert.False(store.CanAffordCurrencyPurchase(IAPItemID.iap_unlock_car_1));
			store.SetCurrencyCount(500);
			Assert.True(store.CanAffordCurrencyPurchase(IAPItemID.iap_unlock_car_1));
			store.SetCurrencyCount(100000);
			Assert.True(store.CanAffordCurrencyPurchase(GameItemID.HEALTHLARGE));
			Assert.False(store.CanAffordCurrencyPurchase(IAPItemID.iap_upgrade_car_1_5));   // the last step has no coin price
			Assert.False(store.CanAffordCurrencyPurchase(IAPItemID.iap_unlock_all_cars));   // real money only
			Assert.False(store.CanAffordCurrencyPurchase(GameItemID.LOTTERY_TICKET_1));

			// The offered pack is the smallest one that, together with the coins held, covers the
			// price. With 0 coins, iap_unlock_car_19 needs the medium pack, iap_unlock_car_9 needs
			// the large one, and a real-money item gets none. With 2000 coins, the small pack
			// covers both car_19 and HEALTHLARGE.
			store.SetCurrencyCount(0);
			Assert.Equal(IAPItemID.iap_coins_pack_medium, store.GetLowestCurrencyPackAllowingToBuyItem(IAPItemID.iap_unlock_car_19));
			Assert.Equal(IAPItemID.iap_coins_pack_large, store.GetLowestCurrencyPackAllowingToBuyItem(IAPItemID.iap_unlock_car_9));
			Assert.Equal(IAPItemID.none, store.GetLowestCurrencyPackAllowingToBuyItem(IAPItemID.iap_unlock_all_cars));
			store.SetCurrencyCount(2000);
			Assert.Equal(IAPItemID.iap_coins_pack_small, store.GetLowestCurrencyPackAllowingToBuyItem(IAPItemID.iap_unlock_car_19));
			Assert.Equal(IAPItemID.iap_coins_pack_small, store.GetLowestCurrencyPackAllowingToBuyItem(GameItemID.HEALTHLARGE));
		}

		/// <summary>
		/// State written through the singletons is read back by new instances. After both objects
		/// are destroyed, Instance hands out fresh ones that hold the same coins, game item counts,
		/// shop amounts, equipment and levels.
		/// </summary>
		[Fact]
		public void OwnershipCountsAndEquipmentOutliveAReloadOfTheStore()
		{
			StoreScene.Build();
			StoreManager.Instance.SetCurrencyCount(300);
			StoreManager.Instance.ForceUnlockIAP("iap_unlock_all_cars");
			StoreManager.Instance.ForceUnlockIAP("iap_upgrade_car_5_1");
			StoreManager.Instance.AddGameItems(GameItemID.MEATBOX, 2);
			StoreManager.Instance.UseGameItem(GameItemID.MEATBOX);
			// BuyOne sets the shop item's amount to 10. As the 300 coins after the reload show, it
			// charges no coins.
			ShopCont.Instance.FoundItem(Items.MEATBOX).BuyOne();
			ShopCont.Instance.FoundItem(Items.CRAWLER_A4).IsInEquipment = true;

			// DestroyImmediate removes the objects before the next line runs, so the Instance
			// calls that follow cannot reach the old ones.
			Object.DestroyImmediate(StoreManager.Instance.gameObject);
			Object.DestroyImmediate(ShopCont.Instance.gameObject);
			Assert.Equal(300, StoreManager.Instance.CurrencyCount);
			Assert.Equal(1, StoreManager.Instance.GetGameItemCount(GameItemID.MEATBOX));
			StoreManager.Instance.UseGameItem(GameItemID.MEATBOX);
			StoreManager.Instance.UseGameItem(GameItemID.MEATBOX);             // none left: nothing taken
			Assert.Equal(0, StoreManager.Instance.GetGameItemCount(GameItemID.MEATBOX));
			ItemGame crawler = ShopCont.Instance.FoundItem(Items.CRAWLER_A4);
			Assert.Equal(10, ShopCont.Instance.FoundItem(Items.MEATBOX).amount);
			Assert.True(crawler.IsInEquipment);
			// Level 2 comes from the forced iap_upgrade_car_5_1 purchase. The gun counts as bought
			// even though iap_unlock_car_5 itself is not owned, and the bundle does not cover
			// GUN_MONOPOD.
			Assert.Equal(2, crawler.level);
			Assert.True(crawler.IsBought());                                  // through the bundle of all guns
			Assert.False(StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_5));
			Assert.False(ShopCont.Instance.FoundItem(Items.GUN_MONOPOD).IsBought());
		}

		/// <summary>
		/// Each currency popup works on the latest request. The cancelled upgrade, priced 15, does
		/// not carry into the later GUN_MONOPOD buy. That buy opens the item popup at 400 and, once
		/// the coins reach 400, buys the part.
		/// </summary>
		[Fact]
		public void ACurrencyPopupPricesAndBuysWhatWasLastAskedFor()
		{
			StoreScene.Build();
			CurrencyMenus items = StoreScene.Menus(CurrencyMenus.CommonCurrencyItemEnoughMenu, CurrencyMenus.CommonCurrencyItemNotEnoughMenu);
			CurrencyMenus upgrade = StoreScene.Menus(CurrencyMenus.UpgradeMenuName, CurrencyMenus.OtherNotEnoughCurrencyMenuName);
			StoreScene.Menus(CurrencyMenus.EndScreenEnoughCurrencyMenuName, CurrencyMenus.EndScreenNotEnoughCurrencyMenuName);
			StoreManager.Instance.ForceUnlockIAP("iap_unlock_car_1");
			StoreManager.Instance.SetCurrencyCount(10);
			Engine.Step(0.02f);

			PanelItems.currentItemToBuy = Items.WOODPECKER;
			ShopCont.Instance.Upgrade();
			Assert.True(StoreScene.IsOpen(CurrencyMenus.OtherNotEnoughCurrencyMenuName));
			Assert.Equal("15", StoreScene.TextOf(upgrade.notEnoughCurrencyIAPCurrencyCount));
			Gui.Tap(new Vector3(2f, 0f, 0f));

			ShopCont.Instance.BuyItem(Items.GUN_MONOPOD);
			Assert.Equal("400", StoreScene.TextOf(items.notEnoughCurrencyIAPCurrencyCount));
			StoreManager.Instance.SetCurrencyCount(400);
			Assert.True(StoreScene.IsOpen(CurrencyMenus.CommonCurrencyItemEnoughMenu));
			Gui.Tap(new Vector3(-2f, 0f, 0f));
			Assert.True(StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_GUN_MONOPOD));

			StoreManager.Instance.SetCurrencyCount(3000);
			// The end screen prices CROSSBOLT as iap_unlock_car_16 at the full 3000 coins held,
			// leaving 0.
			CurrencyMenus.OpenEndScreen(VehicleType.CROSSBOLT);
			Gui.Tap(new Vector3(-2f, 0f, 0f));
			Assert.True(StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_16));
			Assert.Equal(0, StoreManager.Instance.CurrencyCount);
		}

		/// <summary>
		/// An error answer from the date server brings no popup and no ticket, even after extra
		/// waiting. A good answer brings one ticket. A second visit on the same day fetches the
		/// date again but grants nothing more.
		/// </summary>
		[Fact]
		public void TheDailyTicketComesOnceADayAndOnlyWithTheServerDate()
		{
			GameData.WasTutorial = true;
			Engine.RegisterScene("Menu", () => { StoreScene.Build(); StoreScene.Lottery(); });
			using (DateServer server = new DateServer("Internal Server Error", "500 Internal Server Error"))
			{
				UnitySceneManager.LoadUnityScene("Menu");
				StoreScene.Until(() => server.served > 0);
				// An Until whose condition stays false waits out its limit of 50, which gives a
				// late answer time to show.
				StoreScene.Until(() => false, 50);
				Assert.False(StoreScene.IsOpen("DailyReward"));
				Assert.Equal(0, StoreManager.Instance.GetGameItemCount(GameItemID.LOTTERY_TICKET_1));
			}
			using (DateServer server = new DateServer("2026-03-07 10:00:00"))
			{
				UnitySceneManager.LoadUnityScene("Menu");
				StoreScene.Until(() => StoreScene.IsOpen("DailyReward"));
				Assert.Equal(1, StoreManager.Instance.GetGameItemCount(GameItemID.LOTTERY_TICKET_1));

				UnitySceneManager.LoadUnityScene("Menu");               // back to the menu the same day
				StoreScene.Until(() => server.served > 1);
				StoreScene.Until(() => false, 50);
				Assert.False(StoreScene.IsOpen("DailyReward"));
				Assert.Equal(1, StoreManager.Instance.GetGameItemCount(GameItemID.LOTTERY_TICKET_1));
			}
		}

		/// <summary>
		/// A cancelled upgrade is forgotten: buying GUN_MONOPOD afterwards raises no upgrade event.
		/// The coins end at 1000 - 400 for the part - 15 for the one confirmed upgrade = 585.
		/// </summary>
		[Fact]
		public void ACancelledUpgradeLeavesNothingToUpgradeLater()
		{
			StoreScene.Build();
			StoreScene.Menus(CurrencyMenus.UpgradeMenuName, CurrencyMenus.OtherNotEnoughCurrencyMenuName);
			StoreScene.Menus(CurrencyMenus.CommonCurrencyItemEnoughMenu, CurrencyMenus.CommonCurrencyItemNotEnoughMenu);
			StoreManager.Instance.ForceUnlockIAP("iap_unlock_car_1");
			StoreManager.Instance.SetCurrencyCount(1000);
			List<int> levels = new List<int>();
			ShopCont.eventUpgradeItem += item => levels.Add(item.level);
			PanelItems.currentItemToBuy = Items.WOODPECKER;
			Engine.Step(0.02f);

			ShopCont.Instance.Upgrade();
			Gui.Tap(new Vector3(2f, 0f, 0f));                  // cancelled
			ShopCont.Instance.BuyItem(Items.GUN_MONOPOD);
			Gui.Tap(new Vector3(-2f, 0f, 0f));
			Assert.True(ShopCont.Instance.FoundItem(Items.GUN_MONOPOD).IsBought());
			Assert.Empty(levels);

			ShopCont.Instance.Upgrade();
			Gui.Tap(new Vector3(2f, 0f, 0f));
			ShopCont.Instance.Upgrade();
			Gui.Tap(new Vector3(-2f, 0f, 0f));
			Assert.Equal(new[] { 2 }, levels);
			Assert.Equal(585, StoreManager.Instance.CurrencyCount);
		}

		/// <summary>
		/// Opening the reward popup again before scratching credits no second ticket and keeps
		/// DailyRewardSlotsManager.Counter at 1. After a reload with the ticket still unscratched,
		/// the board's first cash slot is among its items and shows once the board is reopened.
		/// </summary>
		[Fact]
		public void TheDailyTicketIsGivenOnceAndAReloadedBoardCanShowGoldAgain()
		{
			GameData.WasTutorial = true;
			Engine.RegisterScene("Menu", () => { StoreScene.Build(); StoreScene.Lottery(); });
			using (new DateServer("2026-03-07 10:00:00"))
			{
				Engine.LoadScene("Menu");
				StoreScene.Until(() => StoreScene.IsOpen("DailyReward"));
				DailyReward.instance.OpenPopup();          // again, the ticket not yet scratched
				Assert.Equal(1, StoreManager.Instance.GetGameItemCount(GameItemID.LOTTERY_TICKET_1));
				Assert.Equal(1, DailyRewardSlotsManager.Counter);

				Engine.LoadScene("Menu");                  // back to the menu, still unscratched
				DailyRewardSlotsManager board = DailyRewardSlotsManager.instance;
				Assert.Contains(board.listCash[0], board.listAllItems);
				Gui.Tap(new Vector3(0f, -4f, 0f));
				Assert.True(StoreScene.IsOpen("DailyReward"));
				Assert.True(board.listCash[0].gameObject.activeSelf);
			}
		}

		/// <summary>
		/// The default calendar of th-TH is the Thai Buddhist one, so culture-sensitive formatting
		/// or parsing would shift the year. The fetched date must still come back as the same
		/// invariant timestamp. An empty body calls the failure callback instead.
		/// </summary>
		[Fact]
		public void TheServerDateReadsAlikeInEveryCultureAndTextThatIsNoDateFails()
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("th-TH");
			try
			{
				DateTimeFromServer source = new GameObject("DateTimeFromServer").AddComponent<DateTimeFromServer>();
				List<string> answers = new List<string>();
				foreach (string body in new[] { "2026-03-07 10:00:00", "" })
					using (new DateServer(body))
					{
						source.GetServerTime(date => answers.Add(date.ToString("s", CultureInfo.InvariantCulture)), () => answers.Add("failed"));
						int count = answers.Count;
						// Each body's request must produce its answer before the next body is
						// served, so the answers land in the order of the bodies.
						StoreScene.Until(() => answers.Count > count);
					}
				Assert.Equal(new[] { "2026-03-07T10:00:00", "failed" }, answers);
			}
			finally
			{
				// Restoring the culture in finally keeps a failed assertion from leaving th-TH set
				// for the tests that follow.
				CultureInfo.CurrentCulture = culture;
			}
		}

		/// <summary>
		/// Components destroyed with their object drop their subscriptions. The purchase event is
		/// null again once the bar is gone. A later upgrade that changes the coins to 85 neither
		/// rewrites the old label nor reports a shown item.
		/// </summary>
		[Fact]
		public void DestroyedCoinLabelsItemsAndShopPanelsAreLetGo()
		{
			StoreScene.Build();
			StoreScene.Menus(CurrencyMenus.UpgradeMenuName, CurrencyMenus.OtherNotEnoughCurrencyMenuName);
			StoreManager.Instance.ForceUnlockIAP("iap_unlock_car_1");
			StoreManager.Instance.SetCurrencyCount(100);
			// Cleared first, so the null check below shows that the bar's components removed
			// whatever they had added.
			PluginManager.PurchaseInappSucesfullEvent = null;
			List<Items> shown = new List<Items>();
			PanelItems.eventShowedItem += item => shown.Add(item.item);
			GameObject bar = new GameObject("TopBar");
			bar.SetActive(false);
			DisplayCash cash = bar.AddComponent<DisplayCash>();
			cash.textCash = StoreScene.Text<exSpriteFont>(bar.transform);
			bar.AddComponent<GUIItem>();
			bar.AddComponent<PanelItems>().slideList = bar.AddComponent<SlideList>();
			bar.SetActive(true);
			Engine.Step(0.02f);
			Object.Destroy(bar);                                // as leaving the scene does
			// Object.Destroy takes effect at the end of the frame, so a step is needed before the
			// checks.
			Engine.Step(0.02f);
			// Blanking the label lets the check below tell whether anything writes to it
			// afterwards.
			cash.textCash.text = "";
			Assert.Null(PluginManager.PurchaseInappSucesfullEvent);

			PanelItems.currentItemToBuy = Items.WOODPECKER;
			ShopCont.Instance.Upgrade();
			Gui.Tap(new Vector3(-2f, 0f, 0f));
			Assert.Equal(85, StoreManager.Instance.CurrencyCount);
			Assert.Equal("", cash.textCash.text);
			Assert.Empty(shown);
		}

		/// <summary>
		/// Returns the items of ShopCont's equipment in the order FindItemsInEquipment gives them,
		/// and the equality checks above depend on that order.
		/// </summary>
		static List<Items> Equipped()
		{
			return new List<ItemGame>(ShopCont.Instance.FindItemsInEquipment()).ConvertAll(item => item.item);
		}
	}
}
