/*
 * Builds a tutorial test scene of menu windows and buttons, then opens "Play" and adds a
 * SniperTutorialManager. StoreScene.Build runs first and resets static state. Windows come from
 * Gui.Window. Buttons come from Btn, and commands are added to a button's own object through Cmd
 * and Open. OpenMenuCommand and CloseMenuCommand refer to windows by name, so every name they use
 * is created in Build. Highlighted reports a button's highlight state by whether its hidden
 * "Highlight" object has been made active.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.Tests
{
	/// <summary>The menu scene's shop for the tutorial: main menu, gun and truck store, coin popups,
	/// tutorial popups and the equipment screen. Every button has its ObserverCollider; the tutorial's
	/// controls are SniperTutorialElements with a (hidden) highlight. Positions are named in Pos.</summary>
	public static class ShopScene
	{
		/// <summary>
		/// Rows by y: 4 for the main menu, 2 for the store's gun row, 0 for trucks and -2 for the
		/// coin popups' buy buttons. GunsTab shares (-6, 2) with LeftGun, TrucksTab shares (-4, 2)
		/// with RightGun, and Equip shares (2, 2) with TruckInStore, but each pair sits in a
		/// different window.
		/// </summary>
		public static class Pos
		{
			public static readonly Vector3 Shop = new Vector3(-6f, 4f, 0f), Settings = new Vector3(-2f, 4f, 0f);
			public static readonly Vector3 LeftGun = new Vector3(-6f, 2f, 0f), RightGun = new Vector3(-4f, 2f, 0f),
				BuyGun = new Vector3(-2f, 2f, 0f), UpgradeGun = new Vector3(0f, 2f, 0f), TruckInStore = new Vector3(2f, 2f, 0f),
				EquipInStore = new Vector3(4f, 2f, 0f);
			public static readonly Vector3 LeftTruck = new Vector3(-6f, 0f, 0f), RightTruck = new Vector3(-4f, 0f, 0f),
				BuyTruck = new Vector3(-2f, 0f, 0f);
			public static readonly Vector3 BuyGunCoins = new Vector3(-6f, -2f, 0f), BuyUpgradeCoins = new Vector3(-4f, -2f, 0f),
				BuyPartCoins = new Vector3(-2f, -2f, 0f);
			public static readonly Vector3 GunsTab = new Vector3(-6f, 2f, 0f), TrucksTab = new Vector3(-4f, 2f, 0f),
				Equip = new Vector3(2f, 2f, 0f);
			/// <summary>Where the store's and equipment's lists put their focused element; the next one is 1 to the right.</summary>
			public static readonly Vector3 List = new Vector3(0f, -1f, 0f);
			/// <summary>
			/// Slot i lies at x = -6 + 2i on y -3, so slots 0, 1 and 2 are at x -6, -4 and -2.
			/// Build applies it as a local position.
			/// </summary>
			public static Vector3 Slot(int i) { return new Vector3(-6f + 2f * i, -3f, 0f); }
			/// <summary>Close button of the popup "CommonTutorial" + n.</summary>
			public static Vector3 TutorialClose(int n) { return new Vector3(-8f + 2f * n, -4f, 0f); }
		}

		/// <summary>
		/// Set only by Build, which replaces it with a new manager on each run. It is null before
		/// the first Build.
		/// </summary>
		public static SniperTutorialManager tutorial;

		/// <summary>
		/// A null element gives a plain button with no SniperTutorialElement. Any value, DISABLED
		/// included, adds the element and its Highlight object.
		/// </summary>
		static Button Btn(string name, Transform parent, Vector3 position, TutorialElement? element = null)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent;
			go.transform.position = position;
			go.AddComponent<BoxCollider>();
			go.AddComponent<ObserverCollider>();
			Button button = go.AddComponent<Button>();
			if (element != null)
			{
				SniperTutorialElement e = go.AddComponent<SniperTutorialElement>();
				e.tutorialElement = element.Value;
				e.animations = MenusScene.Child("Highlight", go.transform);
				e.animations.AddComponent<Animator>();
				// The highlight starts inactive, so Highlighted returns false until something
				// activates it.
				e.animations.SetActive(false);
			}
			return button;
		}

		/// <summary>
		/// The command goes onto the button's own object, so one button can carry several commands,
		/// as Collect and the slotted guns show.
		/// </summary>
		static T Cmd<T>(Button button) where T : ButtonCommand
		{
			return button.gameObject.AddComponent<T>();
		}

		/// <summary>
		/// The menu name must match a window made in Build: "Store", "StoreTruck", "Equip" or
		/// "Settings".
		/// </summary>
		static void Open(Button button, string menu)
		{
			Cmd<OpenMenuCommand>(button).menuName = menu;
		}

		/// <summary>The store's slide list of the items (the first in focus at the list's place), the
		/// PanelItems that shows the focused one and the buy and upgrade buttons it shows and hides.</summary>
		static void StoreList(MenuWindow window, Button buy, Button upgrade, params Items[] items)
		{
			PanelItems panel = MenusScene.Child("Panel", window.transform).AddComponent<PanelItems>();
			panel.listIconsGuns = new List<GUIIconItem>();
			panel.buttonBuy = buy.gameObject;
			// The buy button's ShopItemCommand keeps its default, and only the upgrade button's is
			// set to upgrade. When upgrade is null, as for trucks, buttonUpgrade stays unset.
			Cmd<ShopItemCommand>(buy);
			if (upgrade != null)
			{
				panel.buttonUpgrade = upgrade.gameObject;
				Cmd<ShopItemCommand>(upgrade).upgrade = true;
			}
			panel.slideList = MenusScene.Child("List", window.transform).AddComponent<SlideList>();
			panel.slideList.transform.position = Pos.List;
			// Items join the slide list in argument order. Each gets a collider, a GUIItem and a
			// ListElement with its BoundsObject.
			foreach (Items item in items)
			{
				GameObject go = MenusScene.Child(item.ToString(), window.transform);
				go.AddComponent<BoxCollider>();
				go.AddComponent<GUIItem>().item = item;
				ListElement element = go.AddComponent<ListElement>();
				element.boundsObject = go.AddComponent<BoundsObject>();
				panel.slideList.AddElement(element);
			}
		}

		/// <summary>
		/// A single popup window with a separate CurrencyMenus object that uses it as its enough
		/// menu. Unlike StoreScene.Menus, no not-enough window or cancel button is made. The buy
		/// button carries a DISABLED tutorial element and the GameItemCondition.
		/// </summary>
		static void CoinPopup(string menu, Vector3 buy)
		{
			MenuWindow window = Gui.Window(menu, MenuWindowType.PopupWindow);
			CurrencyMenus currency = new GameObject("Currency" + menu).AddComponent<CurrencyMenus>();
			currency.EnoughCurrencyMenu = window;
			currency.listIcons = new List<GUIIconItem>();
			currency.itemCurrencyCondition = Cmd<GameItemCondition>(Btn("Buy", window.transform, buy, TutorialElement.DISABLED));
			currency.unlockCarDisplayIAPCurrencyCount = MenusScene.Child("Price", window.transform).AddComponent<DisplayIAPCurrencyCost>();
			currency.unlockCarDisplayIAPCurrencyCount.gameObject.AddComponent<exSpriteFont>();
		}

		/// <summary>
		/// Item objects go under the manager with a collider, BoundsObject and GUIItem, but with no
		/// ListElement and without being added to the SlideList.
		/// </summary>
		static SlideListManager EquipList(MenuWindow window, params Items[] items)
		{
			SlideListManager manager = MenusScene.Child("Items", window.transform).AddComponent<SlideListManager>();
			manager.list = MenusScene.Child("List", window.transform).AddComponent<SlideList>();
			manager.list.transform.position = Pos.List;
			foreach (Items item in items)
			{
				GameObject go = MenusScene.Child(item.ToString(), manager.transform);
				go.AddComponent<BoxCollider>();
				go.AddComponent<BoundsObject>();
				go.AddComponent<GUIItem>().item = item;
			}
			return manager;
		}

		/// <summary>Builds the scene with the main menu ("Play") open; the tutorial manager wakes last,
		/// as the scene's last object.</summary>
		public static void Build()
		{
			// This clears the shop classes' static event handlers and chosen IDs, then runs
			// Gui.Build, so each Build starts from the same state before any window below is made.
			StoreScene.Build();

			MenuWindow play = Gui.Window("Play");
			// Only Shop is a tutorial control here. Settings opens its popup and has no element.
			Open(Btn("Shop", play.transform, Pos.Shop, TutorialElement.SHOP_MENU), "Store");
			Open(Btn("Settings", play.transform, Pos.Settings), "Settings");
			Gui.Window("Settings", MenuWindowType.PopupWindow);

			MenuWindow store = Gui.Window("Store");
			Btn("LeftGun", store.transform, Pos.LeftGun, TutorialElement.LEFT_GUN);
			Btn("RightGun", store.transform, Pos.RightGun, TutorialElement.RIGHT_GUN);
			// WOODPECKER comes first, so it is the gun in focus at Pos.List, with VETERAN next.
			StoreList(store, Btn("BuyGun", store.transform, Pos.BuyGun, TutorialElement.BUY_GUN),
				Btn("UpgradeGun", store.transform, Pos.UpgradeGun, TutorialElement.UPGRADE_GUN), Items.WOODPECKER, Items.VETERAN);
			Open(Btn("Trucks", store.transform, Pos.TruckInStore, TutorialElement.TRUCK_BUTTON_IN_STORE), "StoreTruck");
			Open(Btn("Equip", store.transform, Pos.EquipInStore, TutorialElement.EQUIP_BUTTON_IN_STORE), "Equip");

			MenuWindow trucks = Gui.Window("StoreTruck", MenuWindowType.PopupWindow);
			Btn("LeftTruck", trucks.transform, Pos.LeftTruck, TutorialElement.LEFT_TRUCK);
			Btn("RightTruck", trucks.transform, Pos.RightTruck, TutorialElement.RIGHT_TRUCK);
			// Passing null leaves the truck store with a buy button only.
			StoreList(trucks, Btn("BuyTruck", trucks.transform, Pos.BuyTruck, TutorialElement.BUY_TRUCK), null, Items.SUPPORT_LVL1, Items.FENCE_LVL_1);

			// Six hint popups, "CommonTutorial1" to "CommonTutorial6". Close button n sits at x -8
			// + 2n, so n = 1 is at -6 and n = 6 is at 4, all on y -4.
			for (int n = 1; n <= 6; n++)
			{
				MenuWindow hint = Gui.Window("CommonTutorial" + n, MenuWindowType.PopupWindow);
				Cmd<CloseMenuCommand>(Btn("Close", hint.transform, Pos.TutorialClose(n), TutorialElement.DISABLED));
			}
			// The three coin popups are named by CurrencyMenus constants, with buy buttons at x
			// -6, -4 and -2 on y -2.
			CoinPopup(CurrencyMenus.CommonEnoughCurrencyMenuName, Pos.BuyGunCoins);
			CoinPopup(CurrencyMenus.UpgradeMenuName, Pos.BuyUpgradeCoins);
			CoinPopup(CurrencyMenus.CommonCurrencyItemEnoughMenu, Pos.BuyPartCoins);

			// the equipment screen: gun and truck tabs over their lists; the gun slots unequip when
			// pressed; the list arrows are for guns only
			MenuWindow equip = Gui.Window("Equip");
			GUIEquip gui = equip.gameObject.AddComponent<GUIEquip>();
			gui.guns = Btn("GunsTab", equip.transform, Pos.GunsTab, TutorialElement.DISABLED);
			gui.trucks = Btn("TrucksTab", equip.transform, Pos.TrucksTab, TutorialElement.TRUCK_BUTTON_IN_EQUIP);
			// The bite and items tabs exist only to fill GUIEquip's fields, so they have no
			// tutorial element.
			gui.bite = Btn("BiteTab", equip.transform, new Vector3(-2f, 2f, 0f));
			gui.items = Btn("ItemsTab", equip.transform, new Vector3(0f, 2f, 0f));
			gui.equip = Btn("EquipButton", equip.transform, Pos.Equip, TutorialElement.EQUIP_GUN);
			gui.equip.gameObject.AddComponent<ButtonSound>();
			gui.unequip = Btn("UnequipButton", equip.transform, new Vector3(4f, 2f, 0f));
			// The gun list's arrows are tutorial controls but are not assigned to GUIEquip.
			Btn("LeftEquipGun", equip.transform, new Vector3(-8f, -1f, 0f), TutorialElement.LEFT_EQUIP_GUN);
			Btn("RightEquipGun", equip.transform, new Vector3(8f, -1f, 0f), TutorialElement.RIGHT_EQUIP_GUN);
			MenuWindow guns = Gui.Window("EquipGuns", MenuWindowType.PopupWindow);
			gui.managerGuns = EquipList(guns, Items.WOODPECKER, Items.VETERAN, Items.ANGEL_KING);
			ManagerSlotsEquip slots = MenusScene.Child("Slots", guns.transform).AddComponent<ManagerSlotsEquip>();
			slots.itemsMode = ItemsMode.Guns;
			slots.listSlotsTransfroms = new List<Transform>();
			// All three slot transforms are added before the next loop indexes
			// listSlotsTransfroms[i].
			for (int i = 0; i < 3; i++)
				slots.listSlotsTransfroms.Add(MenusScene.Child("Slot" + i, guns.transform).transform);
			for (int i = 0; i < 3; i++)
			{
				slots.listSlotsTransfroms[i].localPosition = Pos.Slot(i);
				// Item i goes with slot i: WOODPECKER at slot 0 (-6, -3), VETERAN at slot 1 (-4,
				// -3) and ANGEL_KING at slot 2 (-2, -3).
				Items item = new[] { Items.WOODPECKER, Items.VETERAN, Items.ANGEL_KING }[i];
				// Slotted buttons start at the origin under Slots, carry a DISABLED element, and
				// unequip their GUIItem's item through ItemEquipedCommand.
				Button b = Btn(item.ToString(), slots.transform, Vector3.zero, TutorialElement.DISABLED);
				b.gameObject.AddComponent<GUIItem>().item = item;
				Cmd<ItemEquipedCommand>(b);
			}
			gui.listSlots = new List<ManagerSlotsEquip> { slots };
			MenuWindow parts = Gui.Window("EquipTruck", MenuWindowType.PopupWindow);
			// The truck tab gets a list only. listSlots holds just the guns' slots.
			gui.managerTruck = EquipList(parts, Items.SUPPORT_LVL1, Items.FENCE_LVL_1);

			// "Play" is the menu that is open when the test starts.
			Gui.menus.OpenMenu("Play", false);
			// The manager is created after every window and button, so all the elements it looks
			// for already exist.
			tutorial = new GameObject("Tutorial").AddComponent<SniperTutorialManager>();
		}

		/// <summary>
		/// The path is relative to Gui.menus' transform, and the object it finds must carry a
		/// SniperTutorialElement. A path that finds nothing, or a button made without an element,
		/// throws instead of returning false.
		/// </summary>
		public static bool Highlighted(string path)
		{
			return Gui.menus.transform.Find(path).GetComponent<SniperTutorialElement>().animations.activeSelf;
		}
	}
}
