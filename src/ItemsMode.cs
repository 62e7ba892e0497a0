/// <summary>
/// Equipment tab; its name is part of the saved slot keys "Equip_" + mode + "_" + slot.
/// </summary>
public enum ItemsMode
{
	Guns,
	Bites,
	Items,
	Truck
}
