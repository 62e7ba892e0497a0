/*
 * Drives the menu system through the Gui fixture with taps and direct MenuManager calls. Each test
 * builds its windows first, then asserts which menu is current, which windows are active and which
 * events fired. Commands and widgets are added to closed windows, so they start only when their
 * window first opens. QuickTap spends two frames per press. Covered are command buttons and their
 * animator triggers, the button debounce, popups and independent windows against the back stack,
 * handlers that open menus from inside menu events, the settings widgets and the audio they set,
 * Help and Story paging, and a popup's sound.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MenuTests : EngineTest
	{
		/// <summary>
		/// Walks Play to Shop and back, then Play to Levels to Equip to MissionMap. Last, it checks
		/// that the Hunt button on Equip leads to Survival when Survival was open before Equip.
		/// </summary>
		[Fact]
		public void MenuCommandsOpenAndGoBackBetweenMenus()
		{
			Gui.Build();
			// The animator and the event listener share one object. The Shop command only sets a
			// trigger on the animator, and the menu changes when the listener receives the clip's
			// event.
			GameObject clip = new GameObject("MenuAnimator");
			Animator animator = clip.AddComponent<Animator>();
			AnimationEventListener listener = clip.AddComponent<AnimationEventListener>();
			MenuWindow play = Gui.Window("Play");
			// The probe is a child of Play, so it receives the ShowPanel and HidePanel messages
			// that Play sends when it opens and closes.
			PanelProbe probe = new GameObject("Panel").AddComponent<PanelProbe>();
			probe.transform.parent = play.transform;
			OpenMenuAnimCommand toShop = MenuScene.Command<OpenMenuAnimCommand>(play, "ShopButton", new Vector3(-3f, 0f, 0f));
			toShop.animator = animator;
			toShop.triggerName = "Shop";
			MenuScene.Command<OpenMenuHuntCommand>(play, "Hunt", new Vector3(3f, 0f, 0f));
			MenuWindow shop = Gui.Window("Shop");
			// This back command gets no animator; the test asserts that it returns at once and
			// leaves the Back trigger unset.
			MenuScene.Command<MenuBackAnimCommand>(shop, "Back", new Vector3(-3f, -3f, 0f)).triggerName = "Back";
			MenuWindow levels = Gui.Window("Levels");
			MenuScene.Command<OpenMenuCommand>(levels, "EquipButton", new Vector3(0f, 3f, 0f)).menuName = "Equip";
			MenuWindow equip = Gui.Window("Equip");
			MenuScene.Command<OpenMenuHuntCommand>(equip, "Hunt", new Vector3(3f, -3f, 0f));
			MenuWindow map = Gui.Window("MissionMap");
			MenuWindow survival = Gui.Window("Survival");
			List<string> events = new List<string>();
			// MenuOpened and MenuClosed log in firing order; only the Play-to-Shop step is checked
			// against this log.
			Gui.menus.MenuOpened += w => events.Add("opened " + w.name);
			Gui.menus.MenuClosed += w => events.Add("closed " + w.name);

			Gui.menus.OpenMenu("Play", false);
			MenuScene.QuickTap(new Vector3(-3f, 0f, 0f));
			// After the tap the trigger is set but Play is still current, because the command
			// waits for the animation event.
			Assert.True(animator.GetBool("Shop"));
			Assert.Same(play, Gui.menus.CurrentMenu);
			listener.TriggerEvent("Shop"); // the event of the clip the "Shop" trigger plays
			Assert.Same(shop, Gui.menus.CurrentMenu);
			Assert.False(play.gameObject.activeSelf);
			// Play got ShowPanel on opening and HidePanel on closing, in that order, and the log
			// shows Play closed before Shop opened.
			Assert.Equal(new[] { "ShowPanel", "HidePanel" }, probe.seen);
			Assert.Equal(new[] { "opened Play", "closed Play", "opened Shop" }, events);

			MenuScene.QuickTap(new Vector3(-3f, -3f, 0f));
			Assert.Same(play, Gui.menus.CurrentMenu);
			Assert.False(shop.gameObject.activeSelf);
			Assert.False(animator.GetBool("Back"));

			// Hunt on Play opens Levels, whose EquipButton opens Equip, whose Hunt opens
			// MissionMap.
			MenuScene.QuickTap(new Vector3(3f, 0f, 0f));
			Assert.Same(levels, Gui.menus.CurrentMenu);
			MenuScene.QuickTap(new Vector3(0f, 3f, 0f));
			Assert.Same(equip, Gui.menus.CurrentMenu);
			MenuScene.QuickTap(new Vector3(3f, -3f, 0f));
			Assert.Same(map, Gui.menus.CurrentMenu);

			// With Survival opened before Equip, the same Hunt button on Equip opens Survival
			// instead of MissionMap.
			Gui.menus.OpenMenu("Survival");
			Gui.menus.OpenMenu("Equip");
			MenuScene.QuickTap(new Vector3(3f, -3f, 0f));
			Assert.Same(survival, Gui.menus.CurrentMenu);
		}

		/// <summary>
		/// Taps the Clear button three times. The second tap, right after the first, falls inside
		/// the 0.3 s tween and is dropped; after 15 more frames the third tap is taken.
		/// </summary>
		[Fact]
		public void AButtonCommandTakesOneReleaseWithinTheButtonsAnimationTime()
		{
			Gui.Build();
			MenuWindow settings = Gui.Window("Settings");
			Button button = MenuScene.Command<ClearPrefsMenuCommand>(settings, "Clear", Vector3.zero).GetComponent<Button>();
			// With TweenScale and an animation time of 0.3, the animation time is the span in
			// which further releases are ignored.
			button.buttonAnimationType = ButtonAnimationType.TweenScale;
			button.gameObjectAnimation = button.gameObject.AddComponent<GameObjectAnimation>();
			button.gameObjectAnimation.animationTime = 0.3f;
			Gui.menus.OpenMenu("Settings", false);
			Frames(20); // the debounce counts from the start of the run

			// Each QuickTap is two steps of 0.02 s, so the second tap lands 0.04 s after the
			// first, well inside 0.3 s. The Coins key shows whether the command ran.
			PlayerPrefs.SetInt("Coins", 5);
			MenuScene.QuickTap(Vector3.zero);
			Assert.False(PlayerPrefs.HasKey("Coins"));
			PlayerPrefs.SetInt("Coins", 5);
			MenuScene.QuickTap(Vector3.zero);
			Assert.True(PlayerPrefs.HasKey("Coins"));
			Frames(15);
			MenuScene.QuickTap(Vector3.zero);
			Assert.False(PlayerPrefs.HasKey("Coins"));
		}

		/// <summary>
		/// Opens two plain windows, a popup and an independent window. It checks that only the
		/// plain windows enter menuCycle and that GoBack unwinds the popup first, then the cycle.
		/// </summary>
		[Fact]
		public void PopupsOpenOverTheWindowGoBackClosesThemFirstAndUnknownNamesDoNothing()
		{
			Gui.Build();
			MenuWindow main = Gui.Window("Main");
			MenuWindow play = Gui.Window("Play");
			// Confirm is a popup and Loading is an independent window; neither replaces Play as
			// CurrentMenu or joins menuCycle.
			MenuWindow confirm = Gui.Window("Confirm", MenuWindowType.PopupWindow);
			MenuWindow loading = Gui.Window("Loading", MenuWindowType.IndependentWindow);
			int events = 0;
			Gui.menus.MenuOpen += w => events++;
			Gui.menus.MenuClose += w => events++;

			Gui.menus.OpenMenu("Main", false);
			Gui.menus.OpenMenu("Play", false);
			Gui.menus.OpenMenu("Confirm", false);
			Gui.menus.OpenMenu("Loading", false);
			Assert.Same(play, Gui.menus.CurrentMenu);
			Assert.Same(confirm, Gui.menus.CurrentPopupMenu);
			// All three stay active together: a popup or an independent window does not hide the
			// window under it.
			Assert.True(play.gameObject.activeSelf && confirm.gameObject.activeSelf && loading.gameObject.activeSelf);
			Assert.Equal(new[] { main, play }, Gui.menus.menuCycle);

			// The counter is reset so that only the calls with unknown names are counted, and none
			// of them may raise MenuOpen or MenuClose.
			events = 0;
			Gui.menus.OpenMenu("Nothing");
			Gui.menus.OpenMenu("");
			Gui.menus.CloseMenu("Nothing");
			Gui.menus.CloseMenu("");
			Assert.Equal(0, events);
			Assert.Null(Gui.menus.GetMenu("Nothing"));

			// The first GoBack closes only the popup and leaves Play current and active.
			Gui.menus.GoBack();
			Assert.Null(Gui.menus.CurrentPopupMenu);
			Assert.False(confirm.gameObject.activeSelf);
			Assert.Same(play, Gui.menus.CurrentMenu);
			Assert.True(play.gameObject.activeSelf);

			// The second GoBack returns to Main and deactivates Play, while the independent
			// Loading window stays open. A third GoBack, with only Main left in the cycle, keeps
			// Main current.
			Gui.menus.GoBack();
			Assert.Same(main, Gui.menus.CurrentMenu);
			Assert.True(main.gameObject.activeSelf);
			Assert.False(play.gameObject.activeSelf);
			Assert.True(loading.gameObject.activeSelf);
			Gui.menus.GoBack();
			Assert.Same(main, Gui.menus.CurrentMenu);
		}

		/// <summary>
		/// Chains menu changes from inside event handlers. Store's first MenuOpened opens Equip
		/// animated, Equip's MenuOpened opens the Info5 popup, and closing Equip closes the
		/// EquipTab window.
		/// </summary>
		[Fact]
		public void HandlersOpenAndCloseMenusInsideTheEventsAndAnAnimatedOpenLastsTheWindowsAnimation()
		{
			Gui.Build();
			MenuWindow store = Gui.Window("Store");
			// Store's 0.3 s animation delays its MenuOpened; the test asserts it is still Opening
			// after 10 frames and has fired by frame 16.
			store.gameObject.AddComponent<GameObjectAnimation>().animationTime = 0.3f;
			MenuWindow equip = Gui.Window("Equip");
			MenuWindow tab = Gui.Window("EquipTab", MenuWindowType.IndependentWindow);
			MenuWindow info = Gui.Window("Info5", MenuWindowType.PopupWindow);
			List<string> opened = new List<string>();
			Gui.menus.MenuOpened += w => opened.Add(w.name);
			// as the tutorial, EndGame and GUIEquip do
			System.Action<MenuWindow> toEquip = null, toInfo = null;
			// Each handler unsubscribes itself before opening the next menu. toEquip subscribes
			// toInfo before opening Equip, so Equip's MenuOpened runs toInfo, and neither handler
			// runs twice.
			toEquip = w => { Gui.menus.MenuOpened -= toEquip; Gui.menus.MenuOpened += toInfo; Gui.menus.OpenMenu("Equip", true); };
			toInfo = w => { Gui.menus.MenuOpened -= toInfo; Gui.menus.OpenMenu("Info5"); };
			Gui.menus.MenuOpened += toEquip;
			// Closing Equip closes the independent EquipTab along with it, which the GoBack steps
			// below rely on.
			Gui.menus.MenuClose += w => { if (w == equip) Gui.menus.CloseMenu("EquipTab", true); };

			Gui.menus.OpenMenu("Store");
			Frames(10);
			Assert.Equal(MenuWindow.MenuState.Opening, store.CurrentMenuState);
			Assert.Empty(opened);
			Frames(6);
			Assert.Equal(new[] { "Store", "Equip", "Info5" }, opened);
			Assert.Same(equip, Gui.menus.CurrentMenu);
			Assert.Same(info, Gui.menus.CurrentPopupMenu);
			// Opening Equip starts Store's closing animation, and Store is inactive 16 frames
			// later.
			Assert.Equal(MenuWindow.MenuState.Closing, store.CurrentMenuState);
			Frames(16);
			Assert.False(store.gameObject.activeSelf);

			// The first GoBack closes the Info5 popup. The second leaves Equip for Store, and the
			// MenuClose handler takes EquipTab down too.
			Gui.menus.OpenMenu("EquipTab");
			Gui.menus.GoBack();
			Gui.menus.GoBack();
			Assert.False(equip.gameObject.activeSelf);
			Assert.False(tab.gameObject.activeSelf);
			Assert.Same(store, Gui.menus.CurrentMenu);
			// Store reopens through its animation again, so it is Open only after the extra
			// frames.
			Frames(16);
			Assert.Equal(MenuWindow.MenuState.Open, store.CurrentMenuState);
		}

		/// <summary>
		/// Wires the four settings widgets into a closed Settings window and checks their starting
		/// indicators. It then taps one arrow or hand button for each widget, and last builds the
		/// audio objects to check the volumes they start with.
		/// </summary>
		[Fact]
		public void SettingsWidgetsStepTheirValuesLightTheirIndicatorsAndTheAudioStartsAtThem()
		{
			Gui.Build();
			new GameObject("AudioManager").AddComponent<AudioManager>();
			MenuWindow settings = Gui.Window("Settings");
			MusicVolume music = MenuScene.Widget<MusicVolume>(settings, "Music");
			music.left = MenuScene.QuickButton("MusicLeft", settings.transform, new Vector3(-4f, 3f, 0f));
			music.right = MenuScene.QuickButton("MusicRight", settings.transform, new Vector3(4f, 3f, 0f));
			// Music and sound get four indicators each, and aim gets five.
			music.listIndicators = MenuScene.Indicators(music.transform, 4);
			SoundVolume sound = MenuScene.Widget<SoundVolume>(settings, "Sound");
			sound.left = MenuScene.QuickButton("SoundLeft", settings.transform, new Vector3(-4f, 1f, 0f));
			sound.right = MenuScene.QuickButton("SoundRight", settings.transform, new Vector3(4f, 1f, 0f));
			sound.listIndicators = MenuScene.Indicators(sound.transform, 4);
			AimingSensitive aim = MenuScene.Widget<AimingSensitive>(settings, "Aim");
			aim.left = MenuScene.QuickButton("AimLeft", settings.transform, new Vector3(-4f, -1f, 0f));
			aim.right = MenuScene.QuickButton("AimRight", settings.transform, new Vector3(4f, -1f, 0f));
			aim.listIndicators = MenuScene.Indicators(aim.transform, 5);
			GameControls controls = MenuScene.Widget<GameControls>(settings, "Controls");
			controls.leftControl = MenuScene.QuickButton("LeftHand", settings.transform, new Vector3(-4f, -3f, 0f));
			controls.rightControl = MenuScene.QuickButton("RightHand", settings.transform, new Vector3(4f, -3f, 0f));
			controls.leftIndicator = new GameObject("LeftMark");
			controls.rightIndicator = new GameObject("RightMark");

			Gui.menus.OpenMenu("Settings", false);
			// On first open, music lights all 4 indicators, aim lights 2, and the right-hand mark
			// is shown.
			Assert.Equal(4, MenuScene.Lit(music.listIndicators));
			Assert.Equal(2, MenuScene.Lit(aim.listIndicators));
			Assert.True(controls.rightIndicator.activeSelf);
			// Taps music left once, sound left twice, aim right once and the left-hand control
			// once.
			MenuScene.QuickTap(new Vector3(-4f, 3f, 0f));
			MenuScene.QuickTap(new Vector3(-4f, 1f, 0f));
			MenuScene.QuickTap(new Vector3(-4f, 1f, 0f));
			MenuScene.QuickTap(new Vector3(4f, -1f, 0f));
			MenuScene.QuickTap(new Vector3(-4f, -3f, 0f));
			// Music drops from 4 to 3 lit and sound ends at 2 lit. Aim rises from 2 to 3 lit with
			// Conf.AimingSensitive at 0.7, and the control switches to the left hand with only its
			// mark shown.
			Assert.Equal(3, MenuScene.Lit(music.listIndicators));
			Assert.Equal(2, MenuScene.Lit(sound.listIndicators));
			Assert.Equal(3, MenuScene.Lit(aim.listIndicators));
			Assert.Equal(0.7f, Conf.AimingSensitive, 4);
			Assert.Equal(GameControlsEnum.LeftHand, Conf.Control);
			Assert.True(controls.leftIndicator.activeSelf && !controls.rightIndicator.activeSelf);

			// The audio object stays inactive while its components are filled, so MusicController
			// and SniperSoundController start with their fields already set.
			AudioListener.volume = 1f;
			GameObject audio = new GameObject("Audio");
			audio.SetActive(false);
			MusicController musicController = audio.AddComponent<MusicController>();
			musicController.calmMusicSource = audio.AddComponent<AudioSource>();
			SniperSoundController sounds = audio.AddComponent<SniperSoundController>();
			sounds.clips = new AudioClip[0];
			sounds.newClips = new AudioClip[0];
			audio.SetActive(true);
			Engine.Step(0.02f);
			// The calm music starts at 0.75 and the listener at 0.5, matching 3 of 4 music and 2
			// of 4 sound indicators lit.
			Assert.Equal(0.75f, musicController.calmMusicSource.volume, 4);
			Assert.Equal(0.5f, AudioListener.volume, 4);
			// AudioListener.volume is static, so it is set back to 1.
			AudioListener.volume = 1f;
		}

		/// <summary>
		/// Pages Help through both of its pages and back. It then pages Story with storyUnlock set
		/// to 2 and checks that Story cannot go past the third page.
		/// </summary>
		[Fact]
		public void HelpAndStoryPageThroughTheirPagesStoryOnlyThroughTheUnlockedOnes()
		{
			Gui.Build();
			PlayerPrefs.SetInt("storyUnlock", 2);
			MenuWindow helpWindow = Gui.Window("Help");
			Help help = helpWindow.gameObject.AddComponent<Help>();
			help.next = MenuScene.QuickButton("Next", helpWindow.transform, new Vector3(4f, 0f, 0f));
			help.back = MenuScene.QuickButton("Back", helpWindow.transform, new Vector3(-4f, 0f, 0f));
			help.listIndicators = new List<GameObject>(MenuScene.Indicators(helpWindow.transform, 2));
			help.listStorys = new List<GameObject>(MenuScene.Indicators(helpWindow.transform, 2));
			MenuWindow storyWindow = Gui.Window("Story");
			Story story = storyWindow.gameObject.AddComponent<Story>();
			story.next = MenuScene.QuickButton("Next", storyWindow.transform, new Vector3(4f, -2f, 0f));
			story.back = MenuScene.QuickButton("Back", storyWindow.transform, new Vector3(-4f, -2f, 0f));
			story.listIndicators = new List<GameObject>();
			// Each story dot gets an exSprite, and only the dot's child goes into listIndicators.
			foreach (GameObject dot in MenuScene.Indicators(storyWindow.transform, 4))
			{
				dot.AddComponent<exSprite>();
				story.listIndicators.Add(MenuScene.Indicators(dot.transform, 1)[0]);
			}
			story.listStorys = new List<GameObject>(MenuScene.Indicators(storyWindow.transform, 4));

			Gui.menus.OpenMenu("Help", false);
			// Help starts on page 0 with Back hidden. On the last page Next is hidden, and going
			// back shows it again.
			Assert.True(help.listStorys[0].activeSelf && !help.listStorys[1].activeSelf && !help.back.gameObject.activeSelf);
			MenuScene.QuickTap(new Vector3(4f, 0f, 0f));
			Assert.True(help.listStorys[1].activeSelf && !help.listStorys[0].activeSelf && !help.next.gameObject.activeSelf);
			MenuScene.QuickTap(new Vector3(-4f, 0f, 0f));
			Assert.True(help.listStorys[0].activeSelf && help.next.gameObject.activeSelf);

			Gui.menus.OpenMenu("Story", false);
			// One more step after opening, before the sprite alphas are read.
			Engine.Step(0.02f);
			// With storyUnlock at 2, the first three entries have full alpha and the fourth has
			// 0.4.
			Assert.Equal(new[] { 1f, 1f, 1f, 0.4f }, story.listUnlockedIndicators.ConvertAll(s => s.color.a));
			// Of three Next taps, two reach page 2 and the third leaves it there, since page 3 is
			// not unlocked.
			for (int i = 0; i < 3; i++) MenuScene.QuickTap(new Vector3(4f, -2f, 0f));
			Assert.True(story.listStorys[2].activeSelf && !story.listStorys[3].activeSelf);
			Assert.True(story.listIndicators[2].activeSelf && story.back.gameObject.activeSelf);
			MenuScene.QuickTap(new Vector3(-4f, -2f, 0f));
			Assert.True(story.listStorys[1].activeSelf && !story.listStorys[2].activeSelf);
		}

		/// <summary>
		/// Checks that a popup with DFPlaySoundOnPopup plays InfoPopUp when it opens, and that
		/// opening a different popup does not.
		/// </summary>
		[Fact]
		public void APopupWithDFPlaySoundOnPopupPlaysItsSoundWhenItOpens()
		{
			Gui.Build();
			AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
			audio.clips = new[] { Engine.CreateAudioClip("InfoPopUp", 1f) };
			GameObject sounds = new GameObject("Sounds");
			// The sound controller is filled while its object is inactive, then activated.
			sounds.SetActive(false);
			SniperSoundController controller = sounds.AddComponent<SniperSoundController>();
			controller.clips = controller.newClips = new AudioClip[0];
			sounds.SetActive(true);
			MenuWindow info = Gui.Window("Info", MenuWindowType.PopupWindow);
			DFPlaySoundOnPopup popup = info.gameObject.AddComponent<DFPlaySoundOnPopup>();
			popup.playOnStart = true;
			popup.soundBaseGameElements = ""; // the sound name as the inspector leaves it
			Gui.Window("Other", MenuWindowType.PopupWindow);

			Gui.menus.OpenMenu("Other");
			Assert.False(audio.IsSoundAlreadyPlaying(Sound.InfoPopUp));
			Gui.menus.OpenMenu("Info");
			Assert.True(audio.IsSoundAlreadyPlaying(Sound.InfoPopUp));
		}
}
}
