/// <summary>
/// Gender values fixed at 0 to 2, with Unknown as the zero default.
/// </summary>
public enum GoogleGender
{
	Unknown = 0, 
	Male = 1, 
	Female = 2
}
