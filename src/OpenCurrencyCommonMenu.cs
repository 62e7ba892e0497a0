/*
 * Button command that opens the common vehicle purchase menu for the vehicleType set on it.
 */
using UnityEngine;

public class OpenCurrencyCommonMenu : ButtonCommand {
	
	public VehicleType vehicleType;
	
	protected override void HandleButtonUp(Button button)
	{
		base.HandleButtonUp(button);
		
		CurrencyMenus.OpenCommon(vehicleType);

		
	}
	
}
