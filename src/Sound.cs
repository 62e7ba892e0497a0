/// <summary>
/// The menu's sounds; AudioManager plays each from the clip of the same name.
/// </summary>
public enum Sound
{
	InfoPopUp,
	Upgrade,
	MenuItemBought,
	DeadForestEquip,
	PickupPartInstall
}
