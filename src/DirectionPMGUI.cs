/// <summary>
/// Same signed values as Direction: +1 increasing, -1 decreasing.
/// </summary>
public enum DirectionPMGUI{
	Increasing = 1,
	Decreasing = -1
}
