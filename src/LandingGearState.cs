/// <summary>
/// Whether the landing gear is shown or hidden.
/// </summary>
public enum LandingGearState
{
	isShow,
	isHide
}
