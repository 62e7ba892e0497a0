/// <summary>
/// Toast positions with explicit values 0 to 2: top, bottom, center.
/// </summary>
public enum GPGToastPlacement {
	Top = 0,
	Bottom = 1,
	Center = 2
}
