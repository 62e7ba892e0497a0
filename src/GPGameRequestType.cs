/// <summary>
/// Gift or wish request types valued 1 and 2; zero matches neither.
/// </summary>
public enum GPGameRequestType
{
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}
