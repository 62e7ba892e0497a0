// Stand-in for the publisher SDK's PluginManagerUtil remote-config lookup. No remote config can be
// fetched here: every parameter is unset, so empty.
public static class PluginManagerUtil
{
	/// <summary>The remote parameter's value: an empty string, as for a parameter that is not set.</summary>
	public static string GetRemoteParameter(string name)
	{
		return string.Empty;
	}
}
