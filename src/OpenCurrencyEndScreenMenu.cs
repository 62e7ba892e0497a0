/*
 * Button command that, on the end screen, offers the vehicle after the one currently selected in
 * the garage config.
 */
using UnityEngine;

public class OpenCurrencyEndScreenMenu : ButtonCommand {
	private VehicleType currentVehicle;
    private VehicleType nextVehicle;
	private IAP.IAPItemID iapID;
	protected override void HandleButtonUp(Button button)
	{
		base.HandleButtonUp(button);
        currentVehicle = Garage.GarageConfigDataManager.Instance.Config.CurrentVehicleType;

        // Nothing opens when TryGetNextVehicle finds no next vehicle.
        if (ShowCurrencyPopupAtEndScreen.TryGetNextVehicle(currentVehicle, out nextVehicle))
        {
           
            CurrencyMenus.OpenEndScreen(nextVehicle);
        }
	}
}
