/// <summary>
/// Shop category of an item; it picks the purchase route in ShopCont.BuyItem.
/// </summary>
public enum ItemsType
{
	None,
	Guns,
	Bait,
	Items,
	TruckPart
}
