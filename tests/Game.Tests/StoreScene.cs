using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Game.Tests
{
	/// <summary>The menu scene's store: the GUI, the audio manager, and the currency popups as the
	/// scene holds them (the popup component over its enough and not-enough windows, each window with
	/// its buy or coin-pack button and a cancel button).</summary>
	public static class StoreScene
	{
		public static void Build()
		{
			// A new run starts with no handlers on the static events and nothing chosen.
			foreach (Type type in new[] { typeof(CurrencyMenus), typeof(CurrencyMenusGameItem), typeof(ShopCont), typeof(LevelsCont), typeof(PanelItems) })
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (typeof(Delegate).IsAssignableFrom(field.FieldType)) field.SetValue(null, null);
			CurrencyMenus.vehicleType = VehicleType.none;
			CurrencyMenus.iapIDType = IAP.IAPItemID.none;
			CurrencyMenusGameItem.gameItemIDType = IAP.GameItemID.none;
			Gui.Build();
			new GameObject("AudioManager").AddComponent<AudioManager>();
		}

		public static MenuWindow Window(string name, Transform parent)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent;
			go.AddComponent<MenuWindow>().windowType = MenuWindowType.PopupWindow;
			go.SetActive(false);
			return go.GetComponent<MenuWindow>();
		}

		/// <summary>A button carrying the command, in the window, at x on the screen's middle row.</summary>
		public static T Command<T>(MenuWindow window, string name, float x) where T : Component
		{
			return Gui.Button<Button>(window.name + name, window.transform, new Vector3(x, 0f, 0f)).gameObject.AddComponent<T>();
		}

		public static T Text<T>(Transform parent) where T : Component
		{
			GameObject go = new GameObject("Text");
			go.transform.parent = parent;
			go.AddComponent<exSpriteFont>();
			return go.AddComponent<T>();
		}

		/// <summary>CurrencyMenus over its two windows: in the enough one the buy button at x -2 and
		/// the price, in the not-enough one the coin-pack button at -2 and the price; cancel at 2 in
		/// both.</summary>
		public static CurrencyMenus Menus(string enough, string notEnough)
		{
			GameObject root = new GameObject("CurrencyMenus");
			root.transform.parent = Gui.menus.transform;
			root.SetActive(false);
			CurrencyMenus menus = root.AddComponent<CurrencyMenus>();
			menus.EnoughCurrencyMenu = Window(enough, root.transform);
			menus.NotEnoughCurrencyMenu = Window(notEnough, root.transform);
			menus.itemCurrencyCondition = Command<GameItemCondition>(menus.EnoughCurrencyMenu, "Buy", -2f);
			Command<CloseMenuCommand>(menus.EnoughCurrencyMenu, "Cancel", 2f);
			menus.unlockCarDisplayIAPCurrencyCount = Text<DisplayIAPCurrencyCost>(menus.EnoughCurrencyMenu.transform);
			menus.buyCoinsPackIAPCondition = Command<IAPCondition>(menus.NotEnoughCurrencyMenu, "Pack", -2f);
			Command<CloseMenuCommand>(menus.NotEnoughCurrencyMenu, "Cancel", 2f);
			menus.notEnoughCurrencyIAPCurrencyCount = Text<DisplayIAPCurrencyCost>(menus.NotEnoughCurrencyMenu.transform);
			menus.listIcons = new List<GUIIconItem>();
			root.SetActive(true);
			return menus;
		}

		/// <summary>CurrencyMenusGameItem over its two windows, laid out as Menus.</summary>
		public static CurrencyMenusGameItem GameItemMenus()
		{
			GameObject root = new GameObject("CurrencyMenusGameItem");
			root.transform.parent = Gui.menus.transform;
			root.SetActive(false);
			CurrencyMenusGameItem menus = root.AddComponent<CurrencyMenusGameItem>();
			menus.EnoughCurrencyMenu = Window(CurrencyMenusGameItem.CommonCurrencyItemEnoughMenu, root.transform);
			menus.NotEnoughCurrencyMenu = Window(CurrencyMenusGameItem.CommonCurrencyItemNotEnoughMenu, root.transform);
			menus.addGameItemCommand = Command<AddGameItemCommand>(menus.EnoughCurrencyMenu, "Buy", -2f);
			menus.itemCurrencyCondition = menus.addGameItemCommand.gameObject.AddComponent<UseCurrencyCommandWithPriceFromGameItem>();
			Command<CloseMenuCommand>(menus.EnoughCurrencyMenu, "Cancel", 2f);
			menus.unlockCarDisplayIAPCurrencyCount = Text<DisplayGameItemCurrencyCost>(menus.EnoughCurrencyMenu.transform);
			menus.buyCoinsPackIAPCondition = Command<IAPCondition>(menus.NotEnoughCurrencyMenu, "Pack", -2f);
			Command<CloseMenuCommand>(menus.NotEnoughCurrencyMenu, "Cancel", 2f);
			menus.notEnoughCurrencyIAPCurrencyCount = Text<DisplayGameItemCurrencyCost>(menus.NotEnoughCurrencyMenu.transform);
			menus.listIcons = new List<GUIIconItem>();
			root.SetActive(true);
			return menus;
		}

		/// <summary>The equipment screen: the "Equip" window with its GUIEquip, tab buttons along the
		/// top (guns at x -6, trucks at 6), the equip and unequip buttons at (0, -3); the "EquipGuns"
		/// and "EquipTruck" tabs with their slide lists of the given items, the guns tab with its
		/// slots (slot i at x -4 + 2i, y -1; a slotted item is tapped to unequip it).</summary>
		public static GUIEquip Equip(Items[] guns, Items[] truckParts)
		{
			MenuWindow window = Gui.Window("Equip");
			GUIEquip equip = window.gameObject.AddComponent<GUIEquip>();
			equip.guns = Gui.Button<Button>("GunsTab", window.transform, new Vector3(-6f, 4f, 0f));
			equip.bite = Gui.Button<Button>("BiteTab", window.transform, new Vector3(-2f, 4f, 0f));
			equip.items = Gui.Button<Button>("ItemsTab", window.transform, new Vector3(2f, 4f, 0f));
			equip.trucks = Gui.Button<Button>("TrucksTab", window.transform, new Vector3(6f, 4f, 0f));
			equip.equip = Gui.Button<Button>("EquipButton", window.transform, new Vector3(0f, -3f, 0f));
			equip.equip.gameObject.AddComponent<ButtonSound>();
			equip.unequip = Gui.Button<Button>("UnequipButton", window.transform, new Vector3(0f, 1000f, 0f));
			equip.managerGuns = Tab("EquipGuns", guns);
			equip.managerTruck = Tab("EquipTruck", truckParts);

			GameObject slots = new GameObject("GunSlots");
			slots.SetActive(false);
			slots.transform.parent = equip.managerGuns.transform.parent;
			ManagerSlotsEquip slotsEquip = slots.AddComponent<ManagerSlotsEquip>();
			slotsEquip.itemsMode = ItemsMode.Guns;
			slotsEquip.listSlotsTransfroms = new List<Transform>();
			for (int i = 0; i < 3; i++)
			{
				Transform slot = new GameObject("Slot" + i).transform;
				slot.parent = slots.transform.parent;
				slot.position = new Vector3(-4f + 2f * i, -1f, 0f);
				slotsEquip.listSlotsTransfroms.Add(slot);
			}
			foreach (Items gun in guns)
			{
				Button slotted = Gui.Button<Button>("Slotted" + gun, slots.transform, new Vector3(0f, 1000f, 0f));
				slotted.gameObject.AddComponent<GUIItem>().item = gun;
				slotted.gameObject.AddComponent<ItemEquipedCommand>();
			}
			slots.SetActive(true);
			equip.listSlots = new List<ManagerSlotsEquip> { slotsEquip };
			return equip;
		}

		/// <summary>A tab window holding a slide list manager with an item of each kind under it.</summary>
		static SlideListManager Tab(string name, Items[] items)
		{
			MenuWindow window = Gui.Window(name, MenuWindowType.PopupWindow);
			SlideListManager manager = new GameObject(name + "List").AddComponent<SlideListManager>();
			manager.transform.parent = window.transform;
			manager.list = new GameObject("SlideList").AddComponent<SlideList>();
			manager.list.transform.parent = window.transform;
			foreach (Items item in items)
			{
				GameObject element = new GameObject(item.ToString());
				element.transform.parent = manager.transform;
				element.AddComponent<GUIItem>().item = item;
			}
			return manager;
		}

		/// <summary>The lottery as the menu scene loads it: the date source, the "DailyReward" popup
		/// with the scratch covers (x -3, 0, 3 at y 1) over the board of three slots (the pool:
		/// small health, meat, and small gold as the cash tile), the "LotteryPrize" popup with its
		/// collect button at (0, -2), "NoTicketsPopup", and the lottery button at (0, -4).</summary>
		public static DailyReward Lottery()
		{
			new GameObject("DateTimeFromServer").AddComponent<DateTimeFromServer>();
			MenuWindow board = Gui.Window("DailyReward", MenuWindowType.PopupWindow);
			board.gameObject.SetActive(true);

			GameObject covers = new GameObject("Covers");
			covers.SetActive(false);
			covers.transform.parent = board.transform;
			PaintVertices paint = covers.AddComponent<PaintVertices>();
			Mesh cover = new Mesh { vertices = new[] { new Vector3(-0.5f, 0f, -0.5f), new Vector3(0.5f, 0f, -0.5f), new Vector3(-0.5f, 0f, 0.5f), new Vector3(0.5f, 0f, 0.5f) } };
			cover.RecalculateNormals();
			paint.defaultMesh = cover;
			paint.mat = new Material(Shader.Find("Unlit"));
			paint.radius = new[] { 1f, 1f, 1f };
			paint.pull = new[] { 1f, 1f, 1f };
			paint.steam = new MeshFilter[3];
			for (int i = 0; i < 3; i++)
			{
				GameObject steam = new GameObject(i == 0 ? "Steam" : "Steam" + i);
				steam.transform.parent = covers.transform;
				steam.transform.position = new Vector3(-3f + 3f * i, 1f, 0f);
				paint.steam[i] = steam.AddComponent<MeshFilter>();
				paint.steam[i].sharedMesh = cover;
				steam.AddComponent<MeshCollider>();
			}
			covers.SetActive(true);

			GameObject slots = new GameObject("Slots");
			slots.SetActive(false);
			slots.transform.parent = board.transform;
			DailyRewardSlotsManager manager = slots.AddComponent<DailyRewardSlotsManager>();
			manager.listAllItems = new List<DailyRewardItem> { Tile(PrizeItems.HealthSmall, slots.transform), Tile(PrizeItems.BaitMeat, slots.transform) };
			manager.listBaits = new List<DailyRewardItem>();
			manager.listCash = new List<DailyRewardItem> { Tile(PrizeItems.GoldSmall, slots.transform) };
			manager.listSlotsTransfroms = new List<Transform>();
			for (int i = 0; i < 3; i++)
			{
				Transform slot = new GameObject("Slot" + i).transform;
				slot.parent = slots.transform;
				slot.localPosition = new Vector3(-3f + 3f * i, 1f, 1f);
				manager.listSlotsTransfroms.Add(slot);
			}
			slots.SetActive(true);

			MenuWindow prizeWindow = Gui.Window("LotteryPrize", MenuWindowType.PopupWindow);
			DailyRewardPrize prize = prizeWindow.gameObject.AddComponent<DailyRewardPrize>();
			prize.prizeName = Text<exSpriteFont>(prizeWindow.transform);
			prize.items = new List<DailyRewardItem>();
			foreach (PrizeItems type in new[] { PrizeItems.HealthSmall, PrizeItems.BaitMeat, PrizeItems.GoldSmall })
				prize.items.Add(Tile(type, prizeWindow.transform));
			Button collect = Gui.Button<Button>("Collect", prizeWindow.transform, new Vector3(0f, -2f, 0f));
			collect.gameObject.AddComponent<CollectPrizeCommand>();
			collect.gameObject.AddComponent<CloseMenuCommand>();
			Gui.Window("NoTicketsPopup", MenuWindowType.PopupWindow);
			Gui.Button<Button>("Lottery", Gui.menus.transform, new Vector3(0f, -4f, 0f)).gameObject.AddComponent<OpenPrizePopupCommand>();

			GameObject texts = new GameObject("DailyRewardTexts");
			texts.SetActive(false);
			DailyReward reward = texts.AddComponent<DailyReward>();
			reward.title = Text<exSpriteFont>(texts.transform);
			reward.textBody = Text<exSpriteFont>(texts.transform);
			reward.image = Text<exSprite>(texts.transform);
			reward.anim = texts.AddComponent<GameObjectAnimation>();
			texts.SetActive(true);
			board.gameObject.SetActive(false);
			return reward;
		}

		static DailyRewardItem Tile(PrizeItems type, Transform parent)
		{
			GameObject go = new GameObject(type.ToString());
			go.SetActive(false);
			go.transform.parent = parent;
			go.AddComponent<BoxCollider>();
			go.AddComponent<GameObjectAnimation>();
			go.AddComponent<DailyRewardItem>().itemType = type;
			go.SetActive(true);
			return go.GetComponent<DailyRewardItem>();
		}

		/// <summary>Steps frames, giving the date request real time, until the condition holds (at
		/// most 10 s, or the frames given).</summary>
		public static void Until(Func<bool> condition, int frames = 1000)
		{
			for (int i = 0; i < frames && !condition(); i++)
			{
				Engine.Step(0.02f);
				System.Threading.Thread.Sleep(10);
			}
		}

		public static bool IsOpen(string menu)
		{
			return MenuManager.Instance.GetMenu(menu).CurrentMenuState == MenuWindow.MenuState.Open;
		}

		public static string TextOf(Component component)
		{
			return component.GetComponent<exSpriteFont>().text;
		}
	}
}
