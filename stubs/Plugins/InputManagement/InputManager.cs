// Stand-in for the gamepad input plug-in's InputManager. No gamepad is attached here: ActiveDevice
// is null unless the host sets one.
namespace InputManagement
{
	public static class InputManager
	{
		public static InputDevice ActiveDevice { get; set; }
	}
}
