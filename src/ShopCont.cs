/*
 * Holds the shop catalog and runs buying and upgrading through the currency menus. The instance
 * builds the catalog in Awake, and every query finds an item by its Items value with a linear
 * search of that list. Buy and Upgrade act on PanelItems.currentItemToBuy: they open a purchase
 * menu and subscribe a cancel handler and a success handler to static menu or store events. Each
 * success handler detaches its pair, updates the ItemGame and raises eventBoughtItem or the static
 * eventUpgradeItem. tGame carries the item from BuyItem to the success handler that credits it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopCont : MonoBehaviour {
    private static ShopCont ins;
    /// <summary>
    /// Reuses a ShopCont already in the scene and builds a new GameObject only when none exists.
    /// </summary>
    public static ShopCont Instance {
        get {
            if (ins == null) {
                ins = FindObjectOfType(typeof(ShopCont)) as ShopCont;
                if (ins == null) {
                    GameObject go = new GameObject("ShopCont");
                    go.AddComponent(typeof(ShopCont));
                    ins = go.GetComponent<ShopCont>();
                }
            }
            return ins;
        }
    }

    /// <summary>
    /// The catalog. CreateShopItems replaces it, and FoundItem returns the first entry whose item
    /// matches.
    /// </summary>
    List<ItemGame> listItems = new List<ItemGame>();
    /// <summary>
    /// The item awaiting a purchase result. BuyItem sets it at its end and the success handler that
    /// credits it clears it; it is null when nothing is pending.
    /// </summary>
    ItemGame tGame;

    /// <summary>
    /// Instance event, so listeners must subscribe through Instance to hear about completed
    /// purchases.
    /// </summary>
    public event System.Action<ItemGame> eventBoughtItem;
    /// <summary>
    /// Static, unlike eventBoughtItem, so listeners can subscribe before any ShopCont exists.
    /// </summary>
    public static event System.Action<ItemGame> eventUpgradeItem;

    private void OnBoughtItem(ItemGame boughtItem)
    {
        if (eventBoughtItem != null)
            eventBoughtItem(boughtItem);
    }

    private void OnUpgradeItem(ItemGame upgradeItem)
    {
        if (eventUpgradeItem != null)
            eventUpgradeItem(upgradeItem);
    }

    /// <summary>
    /// Lookups made before this runs search the empty list from the field initializer and get null.
    /// </summary>
    void Awake() {
        CreateShopItems();
    }

    /// <summary>
    /// Button entry point that acts on whatever item the panel currently has selected.
    /// </summary>
    public void Buy()
    {
        BuyItem(PanelItems.currentItemToBuy);
    }

    /// <summary>
    /// Uses the same selection as Buy but sends it to the upgrade flow.
    /// </summary>
    public void Upgrade()
    {
        UpgradeItem(PanelItems.currentItemToBuy);
    }

    /// <summary>
    /// Opens the upgrade menu for the selected gun and then waits on CurrencyMenus events. A
    /// purchase calls CurrencyMenus_SpecificGarageVehicleBought, and a cancel calls
    /// HandleNothingBought, which removes both handlers.
    /// </summary>
    private void UpgradeItem(Items item)
    {
        // The Items name must also be a VehicleType member; otherwise Enum.Parse throws
        // ArgumentException.
        VehicleType vt = (VehicleType)System.Enum.Parse(typeof(VehicleType), item.ToString());
        CurrencyMenus.OpenUpgrade(vt);

        ItemGame ig = FoundItem(item);
        CurrencyMenus.NothingBought += HandleNothingBought;
        CurrencyMenus.SpecificGarageVehicleBought += CurrencyMenus_SpecificGarageVehicleBought;
    }

    /// <summary>
    /// Detaches itself and the cancel handler first, so one completed purchase causes one upgrade.
    /// The item upgraded is whatever PanelItems.currentItemToBuy holds at this moment.
    /// </summary>
    void CurrencyMenus_SpecificGarageVehicleBought()
    {
        CurrencyMenus.SpecificGarageVehicleBought -= CurrencyMenus_SpecificGarageVehicleBought;
        CurrencyMenus.NothingBought -= HandleNothingBought;

        ItemGame ig = FoundItem(PanelItems.currentItemToBuy);
        ig.UpgradeItem();

        // Does not start the upgrade sound again while an earlier one is still playing.
        if (!AudioManager.Instance.IsSoundAlreadyPlaying(Sound.Upgrade))
            AudioManager.Instance.Play(Sound.Upgrade);
        
        // Listeners receive the item after UpgradeItem has changed it.
        OnUpgradeItem(ig);
    }

    /// <summary>
    /// Only guns below their maximum level qualify.
    /// </summary>
    private bool CanUpgrade(Items item)
    {
        ItemGame ig = FoundItem(item);
        if (ig.itemType == ItemsType.Guns && !ig.IsMaxLevel())
            return true;
        return false;
    }

    /// <summary>
    /// Picks a purchase route by item type. Guns go through CurrencyMenus by VehicleType. Bait
    /// and Items go through CurrencyMenusGameItem by the IAP.GameItemID of the same name. Anything
    /// else goes through IAP.IAPItemID. Each route attaches a cancel handler and a success handler.
    /// Each handler detaches itself, so a completed purchase credits the item once.
    /// </summary>
    public void BuyItem(Items item) {
        // Expects item to be in the catalog, because result is read without a null check.
        ItemGame result = FoundItem(item);
        
        if (result.itemType == ItemsType.Guns)
        {
            // Each gun's Items name must match a VehicleType member, or Enum.Parse throws
            // ArgumentException.
            VehicleType vt = (VehicleType)System.Enum.Parse(typeof(VehicleType), item.ToString());

            CurrencyMenus.NothingBought += HandleNothingBought;
            CurrencyMenus.OpenCommon(vt);
            CurrencyMenus.SpecificGarageVehicleBought += HandleSpecificGarageVehicleBought1;
        }
        else if (result.itemType == ItemsType.Bait || result.itemType == ItemsType.Items)
        {
            // Bait and Items entries must share their name with an IAP.GameItemID member;
            // Enum.Parse throws ArgumentException when none matches.
            object o = System.Enum.Parse(typeof(IAP.GameItemID), item.ToString());
            if (o != null) {
                IAP.GameItemID giid = (IAP.GameItemID)o;
                CurrencyMenusGameItem.NothingBought += HandleNothingBought1;
                CurrencyMenusGameItem.OpenCommon(giid);
                // On this route success comes from the store manager, not the menu, so the success
                // handler is attached there.
                IAP.StoreManager.Instance.GameItemPurchased += HandleGameItemPurchased;
            }
        } else {
            // The IAP id is the item name with an "iap_" prefix, e.g. Items.GUN_MONOPOD parses as
            // "iap_GUN_MONOPOD". Truck parts and the bait launcher take this route.
            object o = System.Enum.Parse(typeof(IAP.IAPItemID), "iap_"+item.ToString());
            if (o != null) {
                CurrencyMenus.NothingBought += HandleNothingBought;
                IAP.IAPItemID giid = (IAP.IAPItemID)o;
                CurrencyMenus.OpenCommon(giid);
                // Shares the garage success handler with the gun route, so both routes credit
                // tGame the same way.
                CurrencyMenus.SpecificGarageVehicleBought += HandleSpecificGarageVehicleBought1;
            }
        }
        // The success handlers read tGame later, so it must hold the item that was just offered.
        tGame = result;
    }

    /// <summary>
    /// Cancel handler for the game-item route. It drops itself and the store success handler and
    /// leaves tGame in place until the next BuyItem overwrites it.
    /// </summary>
    void HandleNothingBought1()
    {
        CurrencyMenusGameItem.NothingBought -= HandleNothingBought1;
        IAP.StoreManager.Instance.GameItemPurchased -= HandleGameItemPurchased;
    }

    /// <summary>
    /// On cancel, the success handlers are dropped too, so a later garage purchase does not call
    /// BuyOne on a stale tGame nor upgrade the selected item.
    /// </summary>
    void HandleNothingBought () {
        CurrencyMenus.NothingBought -= HandleNothingBought;
        CurrencyMenus.SpecificGarageVehicleBought -= HandleSpecificGarageVehicleBought1;
        // Removing a delegate that was never added does nothing in C#, so this one cancel handler
        // serves both the buy flow and the upgrade flow.
        CurrencyMenus.SpecificGarageVehicleBought -= CurrencyMenus_SpecificGarageVehicleBought;
    }

    /// <summary>
    /// Success handler for bait and items. It detaches both handlers of its route, calls BuyOne on
    /// tGame, notifies listeners and then clears tGame.
    /// </summary>
    void HandleGameItemPurchased (IAP.GameItemID obj) {
        AudioManager.Instance.Play(Sound.MenuItemBought, Sound.Upgrade);
        IAP.StoreManager.Instance.GameItemPurchased -= HandleGameItemPurchased;
        CurrencyMenusGameItem.NothingBought -= HandleNothingBought1;
        // tGame is cleared only after listeners have seen it.
        tGame.BuyOne();
        OnBoughtItem(tGame);
        tGame = null;
    }

    /// <summary>
    /// Success handler for the gun route and the iap_ route; it matches HandleGameItemPurchased but
    /// listens on CurrencyMenus events.
    /// </summary>
    void HandleSpecificGarageVehicleBought1 () {
        AudioManager.Instance.Play(Sound.MenuItemBought, Sound.Upgrade);
        CurrencyMenus.SpecificGarageVehicleBought -= HandleSpecificGarageVehicleBought1;
        CurrencyMenus.NothingBought -= HandleNothingBought;
        tGame.BuyOne();
        OnBoughtItem(tGame);
        tGame = null;
    }

    /**
        Check if item is already bought?
    */
    public bool IsBought(Items item) {
        // Owned means a positive amount: amount 0 gives false and amount 2 gives true. The item
        // must be in the catalog.
        if (FoundItem(item).amount > 0)
            return true;
        return false;
    }

    /// <summary>
    /// Only single-purchase entries that are already owned block further buying. A gun with amount
    /// 1 and onlyOne gives false, bait with amount 3 gives true, and any item with amount 0 gives
    /// true.
    /// </summary>
    public bool CanBuyMore(Items item) {
        if (FoundItem(item).amount > 0 && FoundItem(item).onlyOne)
            return false;
        return true;
    }

    /// <summary>
    /// Discards the previous list and every ItemGame in it, then adds the entries in the order that
    /// all list queries follow.
    /// </summary>
    void CreateShopItems() {
        listItems = new List<ItemGame>();
        // ItemsType.Guns sends these entries through the VehicleType route in BuyItem, and only
        // guns pass CanUpgrade, so each Items value here must also be a VehicleType name.
        listItems.Add(new ItemGame(
            "TIMBERMAN 20", "Semi automatic pistol.",
            Items.TIMBERMAN_20, ItemsType.Guns, true, 0, 500));
        listItems.Add(new ItemGame(
            "ANGEL KING", "Assault rifle.",
            Items.ANGEL_KING, ItemsType.Guns, true, 0, 2250));
        listItems.Add(new ItemGame(
            "BETTY 50", "Semi automatic heavy rifle.",
            Items.BETTY_50, ItemsType.Guns, true, 0, 3250));
        listItems.Add(new ItemGame(
            "SHEPHERD 36", "Assault rifle.",
            Items.SHEPHERD_36, ItemsType.Guns, true, 0, 2000));
        listItems.Add(new ItemGame(
            "CRAWLER A4", "Assault rifle.",
            Items.CRAWLER_A4, ItemsType.Guns, true, 0, 1750));
        listItems.Add(new ItemGame(
            "HARRIS HEAVY 50", "Heavy machine gun - needs gun monopod.",
            Items.HARRIS_HEAVY_50, ItemsType.Guns, true, 0, 3000));
        listItems.Add(new ItemGame(
            "WOODPECKER", "Semi automatic pistol.",
            Items.WOODPECKER, ItemsType.Guns, true, 0, 500));
        listItems.Add(new ItemGame(
            "VETERAN", "Bolt action sniper rifle.",
            Items.VETERAN, ItemsType.Guns, true, 0, 2500));
        listItems.Add(new ItemGame(
            "SPIDER A3", "Submachine gun.",
            Items.SPIDER_A3, ItemsType.Guns, true, 0, 600));
        listItems.Add(new ItemGame(
            "CROSSBOLT", "High capacity semi automatic crossbow.",
            Items.CROSSBOLT, ItemsType.Guns, true, 0, 3000));
        listItems.Add(new ItemGame(
            "THUNDERBOLT", "Plasmatronic antimatter generator.",
            Items.THUNDERBOLT, ItemsType.Guns, true, 0, 2000));
        listItems.Add(new ItemGame(
            "BLACK WIDOW", "High capacity \tsubmachine gun.",
            Items.BLACK_WIDOW, ItemsType.Guns, true, 0, 750));
        listItems.Add(new ItemGame(
            "HAMMER", "Rocket launcher - needs gun monopod.",
            Items.HAMMER, ItemsType.Guns, true, 0, 7500));
        listItems.Add(new ItemGame(
            "GRIZZLY", "Heavy assault rifle.",
            Items.GRIZZLY, ItemsType.Guns, true, 0, 2500));
        listItems.Add(new ItemGame(
            "TARANTULA", "Submachine gun.",
            Items.TARANTULA, ItemsType.Guns, true, 0, 500));
        listItems.Add(new ItemGame(
            "BLACK FALCON", "High power semi automatic pistol.",
            Items.BLACK_FALCON, ItemsType.Guns, true, 0, 2250));
        listItems.Add(new ItemGame(
            "SPEAR", "Semi automatic sniper rifle.",
            Items.SPEAR, ItemsType.Guns, true, 0, 3000));
        listItems.Add(new ItemGame(
            "JASON 45", "Heavy submachinegun.",
            Items.JASON_45, ItemsType.Guns, true, 0, 1750));
        listItems.Add(new ItemGame(
            "RAZIEL AUTO", "Submachine gun.",
            Items.RAZIEL_AUTO, ItemsType.Guns, true, 0, 750));
        listItems.Add(new ItemGame(
            "SCREAMER 10", "Submachine gun.",
            Items.SCREAMER_10, ItemsType.Guns, true, 0, 750));
        listItems.Add(new ItemGame(
            "IRON_STORM", "Machinegun - needs gun monopod.",
            Items.IRON_STORM, ItemsType.Guns, true, 0, 3000));
        listItems.Add(new ItemGame(
            "BREAKER_12", "Semi automatic shotgun.",
            Items.BREAKER_12, ItemsType.Guns, true, 0, 2750));
        // ItemsType.None falls to the else branch of BuyItem, so this entry is bought through
        // IAP.IAPItemID with the iap_ prefix.
        listItems.Add(new ItemGame(
            "BAIT LAUNCHER", string.Empty,
            Items.BAITLAUNCHER, ItemsType.None, true, 0, 400));
        

        // Bait goes through the CurrencyMenusGameItem route. Entries with a long description start
        // with an empty one and get it on the next line through listItems[listItems.Count-1], so
        // each such assignment must come right after its own Add.
        listItems.Add(new ItemGame("ROTTEN MEAT", string.Empty,
            Items.MEATBOX, ItemsType.Bait, false, 0, 250));
        listItems[listItems.Count-1].description = "The simplest creature attractor. It's really ugly and it stinks but it also works and that's the most important thing! Use it to distract animals when \tthey attack you or just to get them where you want them to be.";
        listItems.Add(new ItemGame("BAIT GREEN", string.Empty,
            Items.SMALLPOWERBAIT, ItemsType.Bait, false, 0, 300));
        listItems[listItems.Count-1].description = @"A much more sophisticated creature attractor. Works longer and, well, it doesn't stink - that is until you fire it - when fired it stinks even worse... Use it to distract animals when they attack you or just to get them where you want them to be.";
        listItems.Add(new ItemGame("BAIT YELLOW", string.Empty,
            Items.MEDIUMPOWERBAIT, ItemsType.Bait, false, 0, 350));
        listItems[listItems.Count-1].description = @"A strong creature attractor, more powerful than the green one. Works longer and stinks harder when fired. Use it to distract animals when they attack you, or just to get them where you want them to be.";
        listItems.Add(new ItemGame("BAIT RED", string.Empty,
            Items.HIGHPOWERBAIT, ItemsType.Bait, false, 0, 400));
        listItems[listItems.Count-1].description = @"The strongest creature attractor available. Be careful because it could attract some really nasty fellas. Use it to distract animals when they attack you, or just to get them where you want them to be.";
        // Health packs are ItemsType.Items and use the same game-item route as bait.
        listItems.Add(new ItemGame("HEALTH LARGE", "Heals 100% of your health.",
            Items.HEALTHLARGE, ItemsType.Items, false, 0, 500));
        listItems.Add(new ItemGame("HEALTH MEDIUM", "Heals 50% of your health.",
            Items.HEALTHMEDIUM, ItemsType.Items, false, 0, 400));
        listItems.Add(new ItemGame("HEALTH SMALL", "Heals 25% of your health.",
            Items.HEALTHSMALL, ItemsType.Items, false, 0, 300));

        // Truck parts are bought through the iap_ route, and FindBoughtTruckUpgrades returns them
        // once they are in equipment.
        listItems.Add(new ItemGame("FLAMETHROWER", string.Empty, 
            Items.DEFENCE_FLAMETHROWER, ItemsType.TruckPart, true, 0, 1000));
        listItems [listItems.Count - 1].description = @"FLAME THROWERS - Burn it with fire! When all defences fail, fire will always do the trick! The most powerful defence weapon at your inventory";
        listItems.Add (new ItemGame("HIGH VOLTAGE", string.Empty, 
            Items.DEFENCE_HIGH_VOLTAGE, ItemsType.TruckPart, true, 0, 1000));
        listItems [listItems.Count - 1].description = @"HIGH VOLTAGE SPIKES - These protective stun spikes will not only harm but also discourage any creature that attacks you - no matter how big a creature you encounter.";
        listItems.Add(new ItemGame("SPIKES", string.Empty, 
            Items.DEFENCE_SPIKES, ItemsType.TruckPart, true, 0, 600));
        listItems [listItems.Count - 1].description = @"IRON SPIKES - Protective spikes will effectively discourage any creatures that attacks you. Thanks to these, you'll gain precious seconds to neutralize the threat from a distance.";
        listItems.Add(new ItemGame("FENCE LVL 1", string.Empty, 
            Items.FENCE_LVL_1, ItemsType.TruckPart, true, 0, 400));
        listItems [listItems.Count - 1].description = @"FENCE LVL1 - You don't like it when angry mutated creatures bite you? In that case you'd better install this improvement.  A ""must have"" when entering DEAD FOREST for some hunting.";
        listItems.Add(new ItemGame("FENCE LVL 2", string.Empty, 
            Items.FENCE_LVL_2, ItemsType.TruckPart, true, 0, 600));
        listItems [listItems.Count - 1].description = @"FENCE LVL2 - A reinforced and a much stronger fence. It really protects you and gives some precious seconds to shoot anything that attacks you.";
        listItems.Add(new ItemGame("FENCE LVL 3", string.Empty, 
            Items.FENCE_LVL_3, ItemsType.TruckPart, true, 0, 1000));
        listItems [listItems.Count - 1].description = @"FENCE LVL3 - This in no ordinary fence. It's a monster bunker. This improvement will transform  your truck into a heavy tank! So what are you waiting for - safety first, right?";
        listItems.Add(new ItemGame("MEDIUM WHEELS", string.Empty, 
            Items.MEDIUM_WHEELS, ItemsType.TruckPart, true, 0, 400));
        listItems [listItems.Count - 1].description = @"OFF ROAD WHEELS - higher vehicle means you'll be harder to get for smaller but still deadly creatures. Install this, and your chances for survival will grow.";
        listItems.Add(new ItemGame("MONSTER WHEELS", string.Empty, 
            Items.MONSTER_WHEELS, ItemsType.TruckPart, true, 0, 1000));
        listItems [listItems.Count - 1].description = @"MONSTER TRUCK WHEELS - an even higher vehicle means being even harder to reach! Smaller animals will struggle to get to you, and your chances for survival will grow immensely.";
        listItems.Add(new ItemGame("GUN MONOPOD", string.Empty, 
            Items.GUN_MONOPOD, ItemsType.TruckPart, true, 0, 400));
        listItems [listItems.Count - 1].description = @"GUN MONOPOD - This part is necessary when using some heavy artillery like machine guns or rocket launchers.";
        listItems.Add(new ItemGame("SUPPORT LVL 1", string.Empty, 
            Items.SUPPORT_LVL1, ItemsType.TruckPart, true, 0, 400));
        listItems [listItems.Count - 1].description = @"SUPPORT LVL1 - Don't let the big creatures flip your truck over. This extra support is necessary when facing something big and fast charging in your general direction.";
        listItems.Add(new ItemGame("SUPPORT LVL 2", string.Empty, 
            Items.SUPPORT_LVL2, ItemsType.TruckPart, true, 0, 600));
        listItems [listItems.Count - 1].description = @"SUPPORT LVL2  - Don't let the big creatures flip your truck over. This extra support is necessary when facing something big and fast charging in your general direction. This model is extra reinforced and ready for some heavy duty action.";
    }

    /// <summary>
    /// Linear search in catalog order that returns null for an unknown item. The text getters check
    /// for that null; BuyItem, IsBought, CanBuyMore, CanUpgrade and GetPriceText do not.
    /// </summary>
    public ItemGame FoundItem(Items item) {
        foreach (ItemGame ig in listItems) {
            if (item == ig.item)
                return ig;
        }
        return null;
    }

    /// <summary>
    /// Label for the shop button, decided by amount. Amount 0 gives the price, for example "500".
    /// Any nonzero amount on an onlyOne entry gives "OWNED". Amount 3 on a stackable entry gives
    /// "OWNED: 3", and a negative stackable amount gives an empty string.
    /// </summary>
    public string GetOwnedText(Items item) {
        ItemGame ig = FoundItem(item);
        if (ig == null)
            return string.Empty;

        if (ig.amount == 0)
            return Instance.GetPriceText(ig.item);
        else
        {
            if (ig.onlyOne)
                return "OWNED";
            else if (ig.amount >= 1)
                return "OWNED: " + ig.amount;
            else 
                return string.Empty;
        }
    }

    /// <summary>
    /// Guns always report "0". An unknown item gives an empty string.
    /// </summary>
    public string GetAmount(Items item)
    {
        ItemGame ig = FoundItem(item);
        if (ig == null)
            return string.Empty;

        if (ig.itemType == ItemsType.Guns)
            return "0";

        // Concatenating with an empty string turns the count into text, so amount 3 becomes "3".
        if (ig.amount == 0)
            return "0";
        else
            return ig.amount + string.Empty;
    }

    /// <summary>
    /// Numeric form of GetAmount: unknown items and guns give 0.
    /// </summary>
    public int GetAmountCount(Items item)
    {
        ItemGame ig = FoundItem(item);
        if (ig == null)
            return 0;
        if (ig.itemType == ItemsType.Guns)
            return 0; 
        return ig.amount;
    }

    /// <summary>
    /// Returns the display name of any catalog entry, not only of guns.
    /// </summary>
    public string GetGunNameText(Items item) {
        ItemGame ig = FoundItem(item);
        if (ig == null)
            return string.Empty;
        return ig.name;
    }

    public string GetDescriptionText(Items item) {
        ItemGame ig = FoundItem(item);
        if (ig == null)
            return string.Empty;
        return ig.description;
    }

    /// <summary>
    /// Unlike the other getters it has no null check, so item must be in the catalog.
    /// </summary>
    public string GetPriceText(Items item) {
        ItemGame ig = FoundItem(item);

        return ig.price.ToString();
    }

    /// <summary>
    /// Filters by ItemGame.IsInEquipment and returns a new array in catalog order, which is empty
    /// when nothing matches.
    /// </summary>
    public ItemGame[] FindItemsInEquipment() {
        List<ItemGame> list = new List<ItemGame>();
        foreach (ItemGame ig in listItems) {
            if (ig.IsInEquipment)
                list.Add(ig);
        }
        return list.ToArray();
    }

    /// <summary>
    /// Applies the same filter, narrowed to TruckPart entries.
    /// </summary>
    public ItemGame[] FindBoughtTruckUpgrades() {
        List<ItemGame> list = new List<ItemGame>();
        foreach (ItemGame ig in listItems) {
            if (ig.IsInEquipment && ig.itemType == ItemsType.TruckPart)
                list.Add(ig);
        }
        return list.ToArray();
    }
}
