/*
 * Guides the player through the shop tutorial by switching ObserverCollider components on and off
 * and showing or hiding each SniperTutorialElement's animations object. Progress is not stored as
 * a step number. Each MenuManager open or close event and each StoreManager purchase event works
 * out the current step from which items are owned and which menu appeared. Most steps first call
 * LoadButtons, which rebuilds the role-to-collider map and resets clickability, and then turn on
 * the controls for that step. Setup is skipped once GameData.WasTutorial is set, and the handlers
 * detach when CommonTutorial6 opens and closes.
 */
#region

using System;
using System.Collections.Generic;
using IAP;
using ParkingGame.Gameplay;
using UnityEngine;

#endregion

/// <summary>
/// Drives the shop tutorial by switching ObserverCollider components on and off and showing each
/// element's animations object, reacting to menu open/close and purchase events until
/// CommonTutorial6 opens (menu closing until it closes).
/// </summary>
public class SniperTutorialManager : MonoBehaviour
{
    /// <summary>
    /// Every active Button from the last scene scan, refilled by LoadButtons and again when the
    /// tutorial ends.
    /// </summary>
    private Button[] buttons;

    /// <summary>
    /// Maps each tutorial role to the ObserverCollider of the element tagged with it. LoadButtons
    /// rebuilds it, so it only reflects the scene as of the last rescan. DISABLED elements and
    /// elements without an ObserverCollider are never added, which is why most lookups are guarded
    /// with ContainsKey.
    /// </summary>
    private Dictionary<TutorialElement, ObserverCollider> tutorialElements;

    /// <summary>
    /// Cached singleton, set by the Instance getter or by Initialized when the tutorial actually
    /// runs.
    /// </summary>
    private static SniperTutorialManager instance;

    /// <summary>
    /// All SniperTutorialElement objects, including inactive ones, because
    /// Resources.FindObjectsOfTypeAll also returns objects that are not active in the scene.
    /// </summary>
    private SniperTutorialElement[] sniperTutorialElements;

    /// <summary>
    /// Raised after the getter first finds the manager and has run Initialized on it.
    /// </summary>
    public static event Action InstanceLoaded;

    /// <summary>
    /// Lazily finds the manager in the scene, and on the first find initializes it and raises
    /// InstanceLoaded. If none exists it returns null and searches again on the next call.
    /// </summary>
    public static SniperTutorialManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof (SniperTutorialManager)) as SniperTutorialManager;
                if (instance != null)
                {
                    // Initialized can run both here and from OnEnable; the
                    // unsubscribe-then-subscribe order inside it keeps each handler attached only
                    // once.
                    instance.Initialized();
                    OnInstanceLoaded();
                }
            }
            return instance;
        }
    }

    private static void OnInstanceLoaded()
    {
        if (InstanceLoaded != null)
        {
            InstanceLoaded();
        }
    }

    /// <summary>
    /// Each enable reruns setup, so re-enabling the object restores the opening shop highlight.
    /// </summary>
    private void OnEnable()
    {
        Initialized();
    }


    /// <summary>
    /// Returns at once when the tutorial is already done, and marks it done without running when
    /// either bundle is owned. Otherwise it claims the singleton, subscribes to menu and purchase
    /// events, applies the 5500 currency value, rescans the controls, lights the shop entry, and
    /// may jump to the Store.
    /// </summary>
    private void Initialized()
    {
        if(GameData.WasTutorial)
            return;
        if (StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.IAP_WELCOME_OFFER_BIG) ||
            StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_all_cars)) 
        {
            GameData.WasTutorial = true;
            return;
        }

            instance = this;
        // Removing before adding means repeated calls leave exactly one subscription per event
        // instead of stacking duplicates.
        MenuManager.Instance.MenuOpened -= HandleMenuOpened;
        MenuManager.Instance.MenuClosed -= HandleMenuClosed;
        StoreManager.Instance.InAppPurchuaseSuccess -= HandleInAppPurchuaseSuccess;

        MenuManager.Instance.MenuOpened += HandleMenuOpened;
        MenuManager.Instance.MenuClosed += HandleMenuClosed;
        StoreManager.Instance.InAppPurchuaseSuccess += HandleInAppPurchuaseSuccess;

        // Runs on every setup pass, so this currency value is reapplied each time the manager
        // initializes.
        StoreManager.Instance.SetCurrencyCount(5500);

        // Must run before the lookup below, because LoadButtons is what creates the dictionary.
        LoadButtons();

        if (tutorialElements.ContainsKey(TutorialElement.SHOP_MENU))
        {
            tutorialElements[TutorialElement.SHOP_MENU].enabled = true;
            tutorialElements[TutorialElement.SHOP_MENU].GetComponent<SniperTutorialElement>().animations.SetActive(true);
        }
        CheckTut();
    }

    /// <summary>
    /// If the first car-19 upgrade is already owned, it opens the Store so that HandleMenuOpened
    /// resumes from the matching branch.
    /// </summary>
    private void CheckTut()
    {
        if (StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_upgrade_car_19_1))
        {
            MenuManager.Instance.OpenMenu("Store");
        }
    }

    /// <summary>
    /// Rebuilds the base control state. It first turns off the ObserverCollider on every active
    /// Button, then turns back on the colliders of tutorial elements, including inactive ones.
    /// DISABLED elements become clickable but are not mapped. All other roles are mapped and
    /// enabled, except six step-gated roles that stay off until a later step enables them. Callers
    /// must enable step-specific roles after this call, since calling it afterwards would switch
    /// them off again. It does not touch the animations objects.
    /// </summary>
    private void LoadButtons()
    {
        tutorialElements = new Dictionary<TutorialElement, ObserverCollider>();

        buttons = (Button[]) FindObjectsOfType(typeof (Button));
        foreach (Button btn in buttons)
        {
            // Precondition: every active Button carries an ObserverCollider.
            btn.GetComponent<ObserverCollider>().enabled = false;
        }

        sniperTutorialElements = (SniperTutorialElement[])Resources.FindObjectsOfTypeAll(typeof(SniperTutorialElement));
        foreach (var btn in sniperTutorialElements)
        {
            if (btn.tutorialElement == TutorialElement.DISABLED)
            {
                // DISABLED elements are only made clickable and are never tracked in the map.
                btn.GetComponent<ObserverCollider>().enabled = true;
            }
            else
            {
                // Elements without an ObserverCollider are skipped, so their roles stay absent
                // from the map.
                if (btn.GetComponent<ObserverCollider>() == null)
                {
                    continue;
                }
                // Dictionary.Add throws if two elements share the same role.
                tutorialElements.Add(btn.tutorialElement, btn.GetComponent<ObserverCollider>());
                btn.GetComponent<ObserverCollider>().enabled = true;
                // These roles are mapped but left unclickable. Examples: TRUCK_BUTTON_IN_STORE is
                // enabled after the car-19 upgrade, EQUIP_BUTTON_IN_STORE and EQUIP_BUTTON_IN_MENU
                // after CommonTutorial4, and TRUCK_BUTTON_IN_EQUIP by SetEquipTruckButton.
                if (btn.tutorialElement == TutorialElement.TRUCK_BUTTON_IN_STORE
                    || btn.tutorialElement == TutorialElement.EQUIP_BUTTON_IN_STORE
                    || btn.tutorialElement == TutorialElement.EQUIP_BUTTON_IN_MENU
                    || btn.tutorialElement == TutorialElement.EQUIP_GAME
                    || btn.tutorialElement == TutorialElement.TRUCK_BUTTON_IN_EQUIP
                    || (btn.tutorialElement == TutorialElement.HUNT))
                {
                    btn.GetComponent<ObserverCollider>().enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Advances the tutorial on each successful purchase, keyed on the item id string. The car 19
    /// unlock moves the hint from the left gun to the upgrade and opens CommonTutorial2. The car 1
    /// unlock hides the upgrade hint. The first car-19 upgrade clears every gun hint and points at
    /// a truck button. Buying the second of SUPPORT_LVL1 and FENCE_LVL_1 leads to CommonTutorial4.
    /// Any other id only rescans the controls.
    /// </summary>
    private void HandleInAppPurchuaseSuccess(string obj)
    {
        // Buying either bundle ends the tutorial at once: its last screen frees the controls.
        if (obj == IAPItemID.IAP_WELCOME_OFFER_BIG.ToString() || obj == IAPItemID.iap_unlock_all_cars.ToString())
        {
            // With the flag set, Initialized returns early on every later run.
            GameData.WasTutorial = true;
            MenuManager.Instance.OpenMenu("CommonTutorial6");
            return;
        }
        // Resets clickability to the base state before the branch below enables the next step;
        // highlight objects keep whatever state they already had.
        LoadButtons();

        // Unlike most branches, these lookups have no ContainsKey guard, so the UPGRADE_GUN and
        // LEFT_GUN elements must exist when this purchase arrives.
        if (obj == "iap_unlock_car_19")
        {
            tutorialElements[TutorialElement.UPGRADE_GUN].enabled = true;
            tutorialElements[TutorialElement.UPGRADE_GUN].GetComponent<SniperTutorialElement>().animations
                .SetActive(true);

            tutorialElements[TutorialElement.LEFT_GUN].enabled = false;
            tutorialElements[TutorialElement.LEFT_GUN].GetComponent<SniperTutorialElement>().animations
                .SetActive(false);
            MenuManager.Instance.OpenMenu("CommonTutorial2");
        }
        else if (obj == "iap_unlock_car_1")
        {
            // After this, a Store opening with car 1 owned but not car 19 takes the buy-gun branch
            // of HandleMenuOpened.
            tutorialElements[TutorialElement.UPGRADE_GUN].enabled = false;
            tutorialElements[TutorialElement.UPGRADE_GUN].GetComponent<SniperTutorialElement>().animations
                .SetActive(false);
        }
        else if (obj == "iap_upgrade_car_19_1")
        {
            // Hides all four gun hints, then points at the in-store truck button, or at the
            // in-menu one only when the store variant is absent.
            if (tutorialElements.ContainsKey(TutorialElement.LEFT_GUN))
            {
                tutorialElements[TutorialElement.LEFT_GUN].enabled = false;
                tutorialElements[TutorialElement.LEFT_GUN].GetComponent<SniperTutorialElement>().animations
                    .SetActive(false);
            }
            if (tutorialElements.ContainsKey(TutorialElement.RIGHT_GUN))
            {
                tutorialElements[TutorialElement.RIGHT_GUN].enabled = false;
                tutorialElements[TutorialElement.RIGHT_GUN].GetComponent<SniperTutorialElement>().animations
                    .SetActive(false);
            }

            if (tutorialElements.ContainsKey(TutorialElement.BUY_GUN))
            {
                tutorialElements[TutorialElement.BUY_GUN].enabled = false;
                tutorialElements[TutorialElement.BUY_GUN].GetComponent<SniperTutorialElement>().animations
                    .SetActive(false);
            }
            if (tutorialElements.ContainsKey(TutorialElement.UPGRADE_GUN))
            {
                tutorialElements[TutorialElement.UPGRADE_GUN].enabled = false;
                tutorialElements[TutorialElement.UPGRADE_GUN].GetComponent<SniperTutorialElement>().animations
                    .SetActive(false);
            }
            if (tutorialElements.ContainsKey(TutorialElement.TRUCK_BUTTON_IN_STORE))
            {
                tutorialElements[TutorialElement.TRUCK_BUTTON_IN_STORE].enabled = true;
                tutorialElements[TutorialElement.TRUCK_BUTTON_IN_STORE].GetComponent<SniperTutorialElement>().animations
                    .SetActive(true);
            }
            else if (tutorialElements.ContainsKey(TutorialElement.TRUCK_BUTTON_IN_MENU))
            {
                tutorialElements[TutorialElement.TRUCK_BUTTON_IN_MENU].enabled = true;
                tutorialElements[TutorialElement.TRUCK_BUTTON_IN_MENU].GetComponent<SniperTutorialElement>().animations
                    .SetActive(true);
            }
        }
        else if (obj == "iap_SUPPORT_LVL1" && StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_FENCE_LVL_1))
        {
            // Covers FENCE_LVL_1 bought first; the next branch covers SUPPORT_LVL1 bought first,
            // so either order ends in CommonTutorial4.
            OpenCommonTutorial4();
        }
        else if (obj == "iap_FENCE_LVL_1" && StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_SUPPORT_LVL1))
        {
            // Besides opening CommonTutorial4, this order also lights the equip button, and it
            // opens CommonTutorial4 only when at least one equip button role is mapped.
            if (tutorialElements.ContainsKey(TutorialElement.EQUIP_BUTTON_IN_STORE))
            {
                tutorialElements[TutorialElement.EQUIP_BUTTON_IN_STORE].enabled = true;
                tutorialElements[TutorialElement.EQUIP_BUTTON_IN_STORE].GetComponent<SniperTutorialElement>()
                    .animations.SetActive(true);
                OpenCommonTutorial4();
            }
            if (tutorialElements.ContainsKey(TutorialElement.EQUIP_BUTTON_IN_MENU))
            {
                tutorialElements[TutorialElement.EQUIP_BUTTON_IN_MENU].enabled = true;
                tutorialElements[TutorialElement.EQUIP_BUTTON_IN_MENU].GetComponent<SniperTutorialElement>()
                    .animations.SetActive(true);
                OpenCommonTutorial4();
            }
        }
    }

    /// <summary>
    /// Opens CommonTutorial4 and grants the next step's items: it unlocks car 11 through
    /// ForceUnlockIAP and calls BuyOne on the ANGEL_KING shop item. It is reached from purchase
    /// handling and from the Store branch where SUPPORT_LVL1 and FENCE_LVL_1 are both owned, so it
    /// can run more than once.
    /// </summary>
    private void OpenCommonTutorial4()
    {
        MenuManager.Instance.OpenMenu("CommonTutorial4");
        #region ForceUnlockIAP

        StoreManager.Instance.ForceUnlockIAP(IAPItemID.iap_unlock_car_11.ToString());
        ShopCont.Instance.FoundItem(Items.ANGEL_KING).BuyOne();

		#endregion
	}

	/// <summary>
	/// Handles two screens closing. When CommonTutorial4 closes, it swaps the truck arrows for the
	/// equip button hints. When CommonTutorial6 closes, it detaches this last handler and restores
	/// every tutorial element.
	/// </summary>
	private void HandleMenuClosed(MenuWindow menu)
    {
        if (menu.name == "CommonTutorial4")
        {
            // The rescan is needed because the equip buttons are among the roles LoadButtons
            // leaves disabled; this branch then turns them on.
            LoadButtons();
            if (tutorialElements.ContainsKey(TutorialElement.LEFT_TRUCK))
            {
                tutorialElements[TutorialElement.LEFT_TRUCK].enabled = false;
                tutorialElements[TutorialElement.LEFT_TRUCK].GetComponent<SniperTutorialElement>().animations
                    .SetActive(false);
            }
            if (tutorialElements.ContainsKey(TutorialElement.RIGHT_TRUCK))
            {
                tutorialElements[TutorialElement.RIGHT_TRUCK].enabled = false;
                tutorialElements[TutorialElement.RIGHT_TRUCK].GetComponent<SniperTutorialElement>().animations
                    .SetActive(false);
            }

            if (tutorialElements.ContainsKey(TutorialElement.EQUIP_BUTTON_IN_STORE))
            {
                tutorialElements[TutorialElement.EQUIP_BUTTON_IN_STORE].enabled = true;
                tutorialElements[TutorialElement.EQUIP_BUTTON_IN_STORE].GetComponent<SniperTutorialElement>()
                    .animations.SetActive(true);
            }
            if (tutorialElements.ContainsKey(TutorialElement.EQUIP_BUTTON_IN_MENU))
            {
                tutorialElements[TutorialElement.EQUIP_BUTTON_IN_MENU].enabled = true;
                tutorialElements[TutorialElement.EQUIP_BUTTON_IN_MENU].GetComponent<SniperTutorialElement>()
                    .animations.SetActive(true);
            }
        }
        else if (menu.name == "CommonTutorial6")
        {
            // Removes the only subscription still left after CommonTutorial6 opened, so no handler
            // of this class stays attached.
            MenuManager.Instance.MenuClosed -= HandleMenuClosed;
            sniperTutorialElements = (SniperTutorialElement[])Resources.FindObjectsOfTypeAll(typeof(SniperTutorialElement));
            foreach (var btn in sniperTutorialElements)
            {
                // Stops each element's Animator so nothing keeps driving the sprites changed
                // below.
                if (btn.GetComponent<Animator>() != null)
                {
                    btn.GetComponent<Animator>().enabled = false;
                }
                if (btn.GetComponent<Button>() != null)
                {
                    // Every child exSprite under a button element is made active and enabled,
                    // whatever state the animation left it in.
                    var sprites = btn.GetComponentsInChildren<exSprite>();
                    foreach (var sprite in sprites)
                    {
                        sprite.gameObject.SetActive(true);
                        sprite.enabled = true;
                    }
                }
                // Elements of every role, DISABLED included, are made clickable again.
                if (btn.GetComponent<ObserverCollider>() != null)
                {
                    btn.GetComponent<ObserverCollider>().enabled = true;
                }
            }
        }
    }
    /// <summary>
    /// Highlights the truck controls on the equip screen.
    /// </summary>
    public void SetEquipTruckButton()
    {
        // Rescan first, since TRUCK_BUTTON_IN_EQUIP is a role LoadButtons turns off; it is then
        // enabled along with the three equip-truck hints.
        LoadButtons();
        if (tutorialElements.ContainsKey(TutorialElement.TRUCK_BUTTON_IN_EQUIP))
        {
            tutorialElements[TutorialElement.TRUCK_BUTTON_IN_EQUIP].enabled = true;
            tutorialElements[TutorialElement.TRUCK_BUTTON_IN_EQUIP].GetComponent<SniperTutorialElement>().animations
                .SetActive(true);
        }

        if (tutorialElements.ContainsKey(TutorialElement.EQUIP_TRUCK))
        {
            tutorialElements[TutorialElement.EQUIP_TRUCK].enabled = true;
            tutorialElements[TutorialElement.EQUIP_TRUCK].GetComponent<SniperTutorialElement>().animations
                .SetActive(true);
        }
        if (tutorialElements.ContainsKey(TutorialElement.LEFT_EQUIP_TRUCK))
        {
            tutorialElements[TutorialElement.LEFT_EQUIP_TRUCK].enabled = true;
            tutorialElements[TutorialElement.LEFT_EQUIP_TRUCK].GetComponent<SniperTutorialElement>().animations
                .SetActive(true);
        }
        if (tutorialElements.ContainsKey(TutorialElement.RIGHT_EQUIP_TRUCK))
        {
            tutorialElements[TutorialElement.RIGHT_EQUIP_TRUCK].enabled = true;
            tutorialElements[TutorialElement.RIGHT_EQUIP_TRUCK].GetComponent<SniperTutorialElement>().animations
                .SetActive(true);
        }
    }

    /// <summary>
    /// Counterpart of SetEquipTruckButton for the same four roles: it rescans and then hides only
    /// their highlight objects. Their colliders keep the state LoadButtons gives them. EQUIP_TRUCK,
    /// LEFT_EQUIP_TRUCK and RIGHT_EQUIP_TRUCK stay clickable, and TRUCK_BUTTON_IN_EQUIP stays off.
    /// </summary>
    public void BackupEquipTruckButton()
    {
        LoadButtons();
        if (tutorialElements.ContainsKey(TutorialElement.TRUCK_BUTTON_IN_EQUIP))
        {
            tutorialElements[TutorialElement.TRUCK_BUTTON_IN_EQUIP].GetComponent<SniperTutorialElement>().animations
                .SetActive(false);
        }

        if (tutorialElements.ContainsKey(TutorialElement.EQUIP_TRUCK))
        {
            tutorialElements[TutorialElement.EQUIP_TRUCK].GetComponent<SniperTutorialElement>().animations
                .SetActive(false);
        }
        if (tutorialElements.ContainsKey(TutorialElement.LEFT_EQUIP_TRUCK))
        {
            tutorialElements[TutorialElement.LEFT_EQUIP_TRUCK].GetComponent<SniperTutorialElement>().animations
                .SetActive(false);
        }
        if (tutorialElements.ContainsKey(TutorialElement.RIGHT_EQUIP_TRUCK))
        {
            tutorialElements[TutorialElement.RIGHT_EQUIP_TRUCK].GetComponent<SniperTutorialElement>().animations
                .SetActive(false);
        }
    }

    /// <summary>
    /// Main step dispatcher. It picks what to show from the menu's name and, for the Store, from
    /// which items are owned, so reopening a menu resumes at the matching step.
    /// </summary>
    void HandleMenuOpened(MenuWindow menu)
    {
        // These Store branches are tested in order and the first match wins. Car 1 owned without
        // car 19 leads to buying the gun. Car 1 and car 19 without the upgrade leads to granting
        // the upgrade. Next come the equipment check and then SUPPORT plus FENCE. An owned upgrade
        // replays that purchase step, and otherwise the very first step runs.
        if (menu.name == "Store")
        {
            if (!StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_19) &&
                StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_1))
            {
                LoadButtons();
                if (tutorialElements.ContainsKey(TutorialElement.UPGRADE_GUN))
                {
                    tutorialElements[TutorialElement.UPGRADE_GUN].enabled = false;
                    tutorialElements[TutorialElement.UPGRADE_GUN].GetComponent<SniperTutorialElement>().animations
                        .SetActive(false);
                }

                if (tutorialElements.ContainsKey(TutorialElement.BUY_GUN))
                {
                    tutorialElements[TutorialElement.BUY_GUN].enabled = true;
                    tutorialElements[TutorialElement.BUY_GUN].GetComponent<SniperTutorialElement>().animations
                        .SetActive(true);
                }
                if (tutorialElements.ContainsKey(TutorialElement.RIGHT_GUN))
                {
                    tutorialElements[TutorialElement.RIGHT_GUN].enabled = true;
                    tutorialElements[TutorialElement.RIGHT_GUN].GetComponent<SniperTutorialElement>().animations
                        .SetActive(true);
                }
                if (tutorialElements.ContainsKey(TutorialElement.LEFT_GUN))
                {
                    tutorialElements[TutorialElement.LEFT_GUN].enabled = false;
                    tutorialElements[TutorialElement.LEFT_GUN].GetComponent<SniperTutorialElement>().animations
                        .SetActive(false);
                }
            }
            else if (StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_1) &&
                StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_19) &&
                StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_upgrade_car_19_1) == false)
            {
                // Grants the first car-19 upgrade without a purchase, so the next Store opening
                // falls through to a later branch.
                StoreManager.Instance.ForceUnlockIAP(IAPItemID.iap_upgrade_car_19_1.ToString());
                LoadButtons();
                if (tutorialElements.ContainsKey(TutorialElement.TRUCK_BUTTON_IN_STORE))
                {
                    tutorialElements[TutorialElement.TRUCK_BUTTON_IN_STORE].enabled = false;
                    tutorialElements[TutorialElement.TRUCK_BUTTON_IN_STORE].GetComponent<SniperTutorialElement>()
                        .animations.SetActive(false);
                }
            }
            else if (ShopCont.Instance.FoundItem(Items.ANGEL_KING).IsInEquipment && !StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_11)
                ^ ShopCont.Instance.FoundItem(Items.ANGEL_KING).IsInEquipment && !StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_1)
                ^ ShopCont.Instance.FoundItem(Items.WOODPECKER).IsInEquipment && !StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_19)
                ^ ShopCont.Instance.FoundItem(Items.VETERAN).IsInEquipment)
            {
                // Since ^ binds tighter than && in C#, the condition reads: ANGEL_KING equipped &&
                // (!car11 ^ ANGEL_KING equipped) && (!car1 ^ WOODPECKER equipped) && (!car19 ^
                // VETERAN equipped). With ANGEL_KING equipped, the second term reduces to car 11
                // owned. Example: cars 11, 1 and 19 all owned also needs WOODPECKER and VETERAN
                // equipped. If car 1 is not owned, WOODPECKER must instead be unequipped.
                MenuManager.Instance.OpenMenu("Equip",true);
                GUIEquip.ins.ShowProperPanel(ItemsType.TruckPart);
                TrucksCont.Instance.ShowTruckInEquip();
                // Goes through Instance to light the truck controls on the Equip screen that was
                // just opened.
                Instance.SetEquipTruckButton();
            }
            else if (StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_SUPPORT_LVL1) &&
                     StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_FENCE_LVL_1))
            {
                OpenCommonTutorial4();
            }
            else if (StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_upgrade_car_19_1))
            {
                // Reached with the upgrade owned but car 1 or car 19 missing; it replays that
                // purchase step to point at a truck button again.
                HandleInAppPurchuaseSuccess("iap_upgrade_car_19_1");
            }
            else
            {
                // Fallback first step: both gun arrows plus the buy and upgrade buttons are lit,
                // then CommonTutorial1 opens.
                LoadButtons();
                if (tutorialElements.ContainsKey(TutorialElement.LEFT_GUN))
                {
                    tutorialElements[TutorialElement.LEFT_GUN].enabled = true;
                    tutorialElements[TutorialElement.LEFT_GUN].GetComponent<SniperTutorialElement>().animations
                        .SetActive(true);
                }
                if (tutorialElements.ContainsKey(TutorialElement.RIGHT_GUN))
                {
                    tutorialElements[TutorialElement.RIGHT_GUN].enabled = true;
                    tutorialElements[TutorialElement.RIGHT_GUN].GetComponent<SniperTutorialElement>().animations
                        .SetActive(true);
                }

                if (tutorialElements.ContainsKey(TutorialElement.BUY_GUN))
                {
                    tutorialElements[TutorialElement.BUY_GUN].enabled = true;
                    tutorialElements[TutorialElement.BUY_GUN].GetComponent<SniperTutorialElement>().animations
                        .SetActive(true);
                }

                if (tutorialElements.ContainsKey(TutorialElement.UPGRADE_GUN))
                {
                    tutorialElements[TutorialElement.UPGRADE_GUN].enabled = true;
                    // The upgrade hint is the only one whose Animator time is reset to zero before
                    // its object is shown.
                    tutorialElements[TutorialElement.UPGRADE_GUN].GetComponent<SniperTutorialElement>().animations
                        .GetComponent<Animator>().SetTime(0);
                    tutorialElements[TutorialElement.UPGRADE_GUN].GetComponent<SniperTutorialElement>().animations
                        .SetActive(true);
                }
                MenuManager.Instance.OpenMenu("CommonTutorial1");
            }
        }
        else if (menu.name == "EquipTruck")
        {
            // Opening the truck equip screen ends the TRUCK_BUTTON_IN_EQUIP hint that
            // SetEquipTruckButton turned on.
            LoadButtons();
            if (tutorialElements.ContainsKey(TutorialElement.TRUCK_BUTTON_IN_EQUIP))
            {
                tutorialElements[TutorialElement.TRUCK_BUTTON_IN_EQUIP].enabled = false;
                tutorialElements[TutorialElement.TRUCK_BUTTON_IN_EQUIP].GetComponent<SniperTutorialElement>().animations
                    .SetActive(false);
            }
        }
        else if (menu.name == "StoreTruck")
        {
            // With SUPPORT_LVL1 and FENCE_LVL_1 both owned, the truck step is over, so the truck
            // store opens without hints.
            if (StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_SUPPORT_LVL1) &&
                StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_FENCE_LVL_1))
            {
                return;
            }
            LoadButtons();
            // As in purchase handling, the store variant wins over the in-menu one; either one
            // opens CommonTutorial3, after which the truck arrows and the buy and upgrade buttons
            // are lit.
            if (tutorialElements.ContainsKey(TutorialElement.TRUCK_BUTTON_IN_STORE))
            {
                tutorialElements[TutorialElement.TRUCK_BUTTON_IN_STORE].GetComponent<SniperTutorialElement>().animations
                    .SetActive(false);
                tutorialElements[TutorialElement.TRUCK_BUTTON_IN_STORE].enabled = false;
                MenuManager.Instance.OpenMenu("CommonTutorial3");
            }
            else if (tutorialElements.ContainsKey(TutorialElement.TRUCK_BUTTON_IN_MENU))
            {
                tutorialElements[TutorialElement.TRUCK_BUTTON_IN_MENU].GetComponent<SniperTutorialElement>().animations
                    .SetActive(false);
                tutorialElements[TutorialElement.TRUCK_BUTTON_IN_MENU].enabled = false;
                MenuManager.Instance.OpenMenu("CommonTutorial3");
            }
            if (tutorialElements.ContainsKey(TutorialElement.LEFT_TRUCK))
            {
                tutorialElements[TutorialElement.LEFT_TRUCK].enabled = true;
                tutorialElements[TutorialElement.LEFT_TRUCK].GetComponent<SniperTutorialElement>().animations
                    .SetActive(true);
            }
            if (tutorialElements.ContainsKey(TutorialElement.RIGHT_TRUCK))
            {
                tutorialElements[TutorialElement.RIGHT_TRUCK].enabled = true;
                tutorialElements[TutorialElement.RIGHT_TRUCK].GetComponent<SniperTutorialElement>().animations
                    .SetActive(true);
            }
            if (tutorialElements.ContainsKey(TutorialElement.BUY_TRUCK))
            {
                tutorialElements[TutorialElement.BUY_TRUCK].enabled = true;
                tutorialElements[TutorialElement.BUY_TRUCK].GetComponent<SniperTutorialElement>().animations
                    .SetActive(true);
            }
            if (tutorialElements.ContainsKey(TutorialElement.UPGRADE_TRUCK))
            {
                tutorialElements[TutorialElement.UPGRADE_TRUCK].enabled = true;
                tutorialElements[TutorialElement.UPGRADE_TRUCK].GetComponent<SniperTutorialElement>().animations
                    .SetActive(true);
            }
        }
        else if (menu.name == "CommonTutorial3")
        {
            // Hides the truck through TrucksCont as soon as this tutorial screen opens.
            TrucksCont.Instance.HideTruck();
            // With only the in-menu truck button, StoreTruck has already hidden it.
            if (tutorialElements.ContainsKey(TutorialElement.TRUCK_BUTTON_IN_STORE))
            {
                tutorialElements[TutorialElement.TRUCK_BUTTON_IN_STORE].GetComponent<SniperTutorialElement>().animations
                    .SetActive(false);
                tutorialElements[TutorialElement.TRUCK_BUTTON_IN_STORE].enabled = false;
            }
        }
        else if (menu.name == "CommonTutorial4")
        {
            // Hides the truck through TrucksCont here as well.
            TrucksCont.Instance.HideTruck();
        }
        else if (menu.name == "Equip")
        {
            // CommonTutorial5 opens only when neither the equipment condition from the Store
            // branch nor ownership of both SUPPORT_LVL1 and FENCE_LVL_1 holds; the gun equip hints
            // below are lit in every case.
            LoadButtons();
            if (ShopCont.Instance.FoundItem(Items.ANGEL_KING).IsInEquipment && !StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_11)
                ^ ShopCont.Instance.FoundItem(Items.ANGEL_KING).IsInEquipment && !StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_1)
                ^ ShopCont.Instance.FoundItem(Items.WOODPECKER).IsInEquipment && !StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_19)
                ^ ShopCont.Instance.FoundItem(Items.VETERAN).IsInEquipment)
            {
            }
            else if (StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_SUPPORT_LVL1) &&
                     StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_FENCE_LVL_1))
            {
            }
            else
            {
                MenuManager.Instance.OpenMenu("CommonTutorial5");
            }

            if (tutorialElements.ContainsKey(TutorialElement.EQUIP_GUN))
            {
                tutorialElements[TutorialElement.EQUIP_GUN].enabled = true;
                tutorialElements[TutorialElement.EQUIP_GUN].GetComponent<SniperTutorialElement>().animations
                    .SetActive(true);
            }

            if (tutorialElements.ContainsKey(TutorialElement.LEFT_EQUIP_GUN))
            {
                tutorialElements[TutorialElement.LEFT_EQUIP_GUN].enabled = true;
                tutorialElements[TutorialElement.LEFT_EQUIP_GUN].GetComponent<SniperTutorialElement>().animations
                    .SetActive(true);
            }
            if (tutorialElements.ContainsKey(TutorialElement.RIGHT_EQUIP_GUN))
            {
                tutorialElements[TutorialElement.RIGHT_EQUIP_GUN].enabled = true;
                tutorialElements[TutorialElement.RIGHT_EQUIP_GUN].GetComponent<SniperTutorialElement>().animations
                    .SetActive(true);
            }
        }
        else if (menu.name == "InfoTutorial")
        {
            // On the info screen, the SHOP_ENDSCREEN entry is made clickable and highlighted.
            LoadButtons();
            if (tutorialElements.ContainsKey(TutorialElement.SHOP_ENDSCREEN))
            {
                tutorialElements[TutorialElement.SHOP_ENDSCREEN].enabled = true;
                tutorialElements[TutorialElement.SHOP_ENDSCREEN].GetComponent<SniperTutorialElement>().animations
                    .SetActive(true);
            }
        }
        else if (menu.name == "CommonTutorial6")
        {
            // End of tutorial: handlers are detached (MenuClosed once this screen closes) and every
            // control is made clickable again, with highlights hidden.
            MenuManager.Instance.MenuOpened -= HandleMenuOpened;
            StoreManager.Instance.InAppPurchuaseSuccess -= HandleInAppPurchuaseSuccess;
            // The map is emptied, so no role stays tracked once the tutorial is over.
            tutorialElements = new Dictionary<TutorialElement, ObserverCollider>();
            buttons = (Button[])FindObjectsOfType(typeof(Button));
            foreach (Button btn in buttons)
            {
                // This undoes LoadButtons' blanket switch-off, making every active Button
                // clickable again.
                btn.GetComponent<ObserverCollider>().enabled = true;
            }
            sniperTutorialElements = (SniperTutorialElement[])Resources.FindObjectsOfTypeAll(typeof(SniperTutorialElement));
            foreach (var btn in sniperTutorialElements)
            {
                if (btn.GetComponent<ObserverCollider>() != null)
                {
                    btn.GetComponent<ObserverCollider>().enabled = true;
                }
                // The element's highlight object is hidden only when one is assigned.
                if (btn.GetComponent<SniperTutorialElement>().animations != null)
                {
                    btn.GetComponent<SniperTutorialElement>().animations.SetActive(false);
                }
            }
        }
    }
}
