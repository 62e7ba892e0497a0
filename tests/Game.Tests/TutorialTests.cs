/*
 * Plays the shop tutorial through the ShopScene layout with taps and drags at named positions.
 * Each step checks the open popup, the highlighted buttons and the purchases made. The tutorial's
 * state lives in GameData.WasTutorial and the store's saved coins. A second menu load therefore
 * shows whether the tutorial ended and whether its starting coins were granted again.
 */
using UnityEngine;
using Xunit;
using P = Game.Tests.ShopScene.Pos;

namespace Game.Tests
{
	public class TutorialTests : EngineTest
	{
		/// <summary>
		/// Presses at one point, moves to the other over two frames and releases, then lets five
		/// frames pass so the list can settle. Dragging from one unit right of P.List back onto it
		/// brings the next entry into focus.
		/// </summary>
		static void Drag(Vector3 from, Vector3 to)
		{
			Engine.SetMousePosition(Gui.ScreenOf(from));
			Engine.SetMouseButton(0, true);
			Engine.Step(0.02f);
			Engine.SetMousePosition(Gui.ScreenOf(to));
			Engine.Step(0.02f);
			Engine.SetMouseButton(0, false);
			Frames(5);
		}

		/// <summary>
		/// Returns the name of the popup over the current menu, or null when no popup is open.
		/// </summary>
		static string Popup() { return Gui.menus.CurrentPopupMenu == null ? null : Gui.menus.CurrentPopupMenu.name; }

		/// <summary>
		/// The tutorial starts the player with 5500 coins and holds other buttons back, so the
		/// settings tap opens nothing.
		/// </summary>
		[Fact]
		public void ShopTutorialWalksThroughBuyingUpgradingAndEquippingOnce()
		{
			Engine.RegisterScene(UnitySceneManager.MenuSceneName, ShopScene.Build);
			Engine.LoadScene(UnitySceneManager.MenuSceneName);
			Engine.Step(0.02f);
			IAP.StoreManager store = IAP.StoreManager.Instance;
			Assert.Equal(5500, store.CurrencyCount);
			Assert.True(ShopScene.Highlighted("Play/Shop"));
			Gui.Tap(P.Settings);
			Assert.Null(Popup());

			Gui.Tap(P.Shop);
			Assert.Equal("Store", Gui.menus.CurrentMenu.name);
			Assert.Equal("CommonTutorial1", Popup());
			Assert.True(ShopScene.Highlighted("Store/BuyGun"));
			Assert.True(ShopScene.Highlighted("Store/LeftGun"));
			Gui.Tap(P.TutorialClose(1));
			Assert.Null(Popup());

			// buy both guns with coins, the second brought to the list's focus, then upgrade it
			Gui.Tap(P.BuyGun);
			Assert.Equal(CurrencyMenus.CommonEnoughCurrencyMenuName, Popup());
			Gui.Tap(P.BuyGunCoins);
			Assert.True(store.ItemPurchuaseCheck(IAP.IAPItemID.iap_unlock_car_1));
			// The first gun costs 500: 5500 → 5000.
			Assert.Equal(5000, store.CurrencyCount);
			Drag(P.List + Vector3.right, P.List);
			Gui.Tap(P.BuyGun);
			Gui.Tap(P.BuyGunCoins);
			// Owning the second gun advances to CommonTutorial2, which moves the highlight from
			// the gun list to the upgrade button.
			Assert.True(store.ItemPurchuaseCheck(IAP.IAPItemID.iap_unlock_car_19));
			Assert.Equal("CommonTutorial2", Popup());
			Assert.True(ShopScene.Highlighted("Store/UpgradeGun"));
			Assert.False(ShopScene.Highlighted("Store/LeftGun"));
			Gui.Tap(P.TutorialClose(2));
			Gui.Tap(P.UpgradeGun);
			Assert.Equal(CurrencyMenus.UpgradeMenuName, Popup());
			Gui.Tap(P.BuyUpgradeCoins);
			Assert.True(store.ItemPurchuaseCheck(IAP.IAPItemID.iap_upgrade_car_19_1));
			Assert.False(ShopScene.Highlighted("Store/UpgradeGun"));
			Assert.True(ShopScene.Highlighted("Store/Trucks"));

			// the truck store: buy the support and the fence
			Gui.Tap(P.TruckInStore);
			Assert.Equal("CommonTutorial3", Popup());
			Assert.True(ShopScene.Highlighted("StoreTruck/BuyTruck"));
			Gui.Tap(P.TutorialClose(3));
			Gui.Tap(P.BuyTruck);
			Gui.Tap(P.BuyPartCoins);
			Drag(P.List + Vector3.right, P.List);
			Gui.Tap(P.BuyTruck);
			Gui.Tap(P.BuyPartCoins);
			Assert.True(store.ItemPurchuaseCheck(IAP.IAPItemID.iap_FENCE_LVL_1));
			Assert.Equal("CommonTutorial4", Popup());
			Assert.True(store.ItemPurchuaseCheck(IAP.IAPItemID.iap_unlock_car_11));
			Gui.Tap(P.TutorialClose(4));
			Assert.True(ShopScene.Highlighted("Store/Equip"));

			// equip the three guns; then, on the truck tab, both parts, which ends the tutorial
			Gui.Tap(P.EquipInStore);
			Assert.Equal("Equip", Gui.menus.CurrentMenu.name);
			Assert.Equal("EquipGuns", Popup());
			Assert.True(ShopScene.Highlighted("Equip/EquipButton"));
			Assert.False(ShopScene.Highlighted("Equip/TrucksTab"));
			// Three taps equip the three owned guns, ANGEL_KING among them, and the highlight then
			// moves to the truck tab.
			for (int i = 0; i < 3; i++) Gui.Tap(P.Equip);
			Assert.True(ShopCont.Instance.FoundItem(Items.ANGEL_KING).IsInEquipment);
			Assert.True(ShopScene.Highlighted("Equip/TrucksTab"));
			Gui.Tap(P.TrucksTab);
			Assert.Equal("EquipTruck", Popup());
			Assert.False(ShopScene.Highlighted("Equip/TrucksTab"));
			Gui.Tap(P.Equip);
			Drag(P.List + Vector3.right, P.List);
			Gui.Tap(P.Equip);
			Assert.True(ShopCont.Instance.FoundItem(Items.SUPPORT_LVL1).IsInEquipment);
			Assert.True(ShopCont.Instance.FoundItem(Items.FENCE_LVL_1).IsInEquipment);
			// Equipping both parts ends the tutorial: WasTutorial is set, the last tutorial popup
			// shows, and the unequip button's collider is enabled again.
			Assert.True(GameData.WasTutorial);
			Assert.Equal("CommonTutorial6", Popup());
			Assert.False(ShopScene.Highlighted("Equip/EquipButton"));
			Assert.True(Gui.menus.transform.Find("Equip/UnequipButton").GetComponent<ObserverCollider>().enabled);

			// the menu again: no tutorial, every button live, the coins as they were
			int coins = store.CurrencyCount;
			// Reloading the menu keeps the coins where the tutorial left them, so the 5500 are not
			// granted a second time.
			Engine.LoadScene(UnitySceneManager.MenuSceneName);
			Engine.Step(0.02f);
			Gui.Tap(P.Settings);
			Assert.Equal("Settings", Popup());
			Gui.Tap(P.Shop);
			Assert.Equal("Store", Gui.menus.CurrentMenu.name);
			Assert.Null(Popup());
			Assert.False(ShopScene.Highlighted("Store/BuyGun"));
			Assert.Equal(coins, store.CurrencyCount);
		}

		[Fact]
		public void WithTheInMenuTruckButtonTheTruckStoreShowsItsHintAndHighlights()
		{
			// The Trucks button's element is switched to TRUCK_BUTTON_IN_MENU inside the scene
			// builder, before the load. It still leads to the same truck-store hint and highlight.
			Engine.RegisterScene(UnitySceneManager.MenuSceneName, () =>
			{
				ShopScene.Build();
				Gui.menus.transform.Find("Store/Trucks").GetComponent<SniperTutorialElement>().tutorialElement = TutorialElement.TRUCK_BUTTON_IN_MENU;
			});
			Engine.LoadScene(UnitySceneManager.MenuSceneName);
			Engine.Step(0.02f);

			Gui.Tap(P.Shop);
			Gui.Tap(P.TutorialClose(1));
			Gui.Tap(P.TruckInStore);
			Assert.Equal("CommonTutorial3", Popup());
			Assert.True(ShopScene.Highlighted("StoreTruck/BuyTruck"));
		}

		[Fact]
		public void AnOwnedAllGunsBundleSkipsTheTutorial()
		{
			// the bundle was bought before (no billing here: the test grants it)
			Engine.RegisterScene(UnitySceneManager.MenuSceneName, ShopScene.Build);
			// With the all-guns bundle owned before the menu loads, WasTutorial is set at once, no
			// starting coins are given, and the settings button works.
			IAP.StoreManager.Instance.ForceUnlockIAP(IAP.IAPItemID.iap_unlock_all_cars.ToString());
			Engine.LoadScene(UnitySceneManager.MenuSceneName);
			Engine.Step(0.02f);

			Assert.True(GameData.WasTutorial);
			Assert.Equal(0, IAP.StoreManager.Instance.CurrencyCount);
			Gui.Tap(P.Settings);
			Assert.Equal("Settings", Popup());
		}
	}
}
