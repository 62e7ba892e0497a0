/// <summary>
/// Two collection scopes, global or friends, numbered 0 and 1.
/// </summary>
public enum GPCollectionType
{
	GLOBAL,
	FRIENDS
}
