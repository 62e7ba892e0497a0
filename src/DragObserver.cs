/// <summary>
/// Set while a drag owns the touches (PictureZoom): ButtonManager takes no taps meanwhile.
/// </summary>
public static class DragObserver
{
	public static bool BlockTouches;
}
