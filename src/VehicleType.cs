/// <summary>
/// The guns by the names of their Items (ItemGame and the currency menus parse one into the other);
/// IAP.IAPStoreData.vehiclesToIAPsMap gives each its unlock purchase.
/// </summary>
public enum VehicleType
{
	none,
	TIMBERMAN_20,
	ANGEL_KING,
	BETTY_50,
	SHEPHERD_36,
	CRAWLER_A4,
	HARRIS_HEAVY_50,
	WOODPECKER,
	VETERAN,
	SPIDER_A3,
	CROSSBOLT,
	THUNDERBOLT,
	BLACK_WIDOW,
	HAMMER,
	GRIZZLY,
	TARANTULA,
	BLACK_FALCON,
	SPEAR,
	JASON_45,
	RAZIEL_AUTO,
	SCREAMER_10,
	IRON_STORM,
	BREAKER_12
}
