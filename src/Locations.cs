/// <summary>
/// The park's areas, each a survival arena and the place of story missions. Survival level numbers
/// are 100 plus the area's value, so the order matters.
/// </summary>
public enum Locations
{
	LocationA,
	LocationB,
	LocationC,
	LocationD,
	LocationE,
	LocationF,
	LocationG,
	LocationH,
	LocationI,
	LocationJ
}
