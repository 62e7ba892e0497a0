/// <summary>
/// Keys of the settings kept in the remote prefs, used by name.
/// </summary>
public enum PrefNames
{
	Music,
	Sound
}
