/// <summary>
/// Values are +1 and -1, so casting to int gives a sign factor.
/// </summary>
public enum Direction{
	Increasing = 1,
    Decreasing = -1
}
