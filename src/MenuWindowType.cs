/// <summary>
/// How a window opens: a normal window replaces the current one in the history, a popup opens over
/// it, and an independent window opens on its own, outside the history and the popups.
/// </summary>
public enum MenuWindowType
{
	NormalWindow,
	PopupWindow,
	IndependentWindow
}
