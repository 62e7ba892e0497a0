/// <summary>
/// Six popup locations, three along the bottom and three along the top.
/// </summary>
public enum GameCirclePopupLocation {
	BOTTOM_LEFT,
	BOTTOM_CENTER,
	BOTTOM_RIGHT,
	TOP_LEFT,
	TOP_CENTER,
	TOP_RIGHT
}
