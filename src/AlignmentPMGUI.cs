/// <summary>
/// Horizontal or vertical orientation, with values fixed explicitly at 0 and 1.
/// </summary>
public enum AlignmentPMGUI {
	Horizontal = 0,
	Vertical   = 1
}
