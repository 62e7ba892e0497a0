/// <summary>
/// Seven level element kinds; NONE is value zero and therefore the default.
/// </summary>
public enum AdditionalLevelElementType
{
	NONE,
	VAN,
	LR,
	LRGas,
	EGG,
	Hood,
	NotProtected
}
