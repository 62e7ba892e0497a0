using System;

/// <summary>
/// Picks the vehicle the end screen's currency popup offers.
/// </summary>
public static class ShowCurrencyPopupAtEndScreen
{
	/// <summary>
	/// The vehicle after <paramref name="current"/> in VehicleType's order, none skipped (so none
	/// gives the first vehicle); false, with next left at current, when current is the last.
	/// </summary>
	public static bool TryGetNextVehicle(VehicleType current, out VehicleType next)
	{
		VehicleType[] vehicles = (VehicleType[])Enum.GetValues(typeof(VehicleType));
		for (int i = Array.IndexOf(vehicles, current) + 1; i < vehicles.Length; i++)
		{
			if (vehicles[i] != VehicleType.none)
			{
				next = vehicles[i];
				return true;
			}
		}

		next = current;
		return false;
	}
}
