/// <summary>
/// Six dimming layer choices, numbered 0 to 5 in declared order.
/// </summary>
public enum DimmLayer {
	Background,
	Popup,
	Everything,
	TotalBlack,
	PopupCurrency,
    Cinematic
}
