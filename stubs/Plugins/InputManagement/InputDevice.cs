// Stand-in for the gamepad input plug-in's InputDevice: the button states of one gamepad for this
// frame, as the host sets them.
namespace InputManagement
{
	public class InputDevice
	{
		/// <summary>The back button (B) went down this frame.</summary>
		public bool Action2WasPressed;

		/// <summary>The menu/start button went down this frame.</summary>
		public bool CommandWasPressed;
	}
}
