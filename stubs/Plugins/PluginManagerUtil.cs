// Stand-in for the publisher SDK's PluginManagerUtil remote-config lookup. No remote config can be
// fetched here: parameters come from a local store that the host fills; an unset one is empty.
using System.Collections.Generic;

public static class PluginManagerUtil
{
	static readonly Dictionary<string, string> remoteParameters = new Dictionary<string, string>();

	/// <summary>The remote parameter's value, or an empty string when it is not set.</summary>
	public static string GetRemoteParameter(string name)
	{
		string value;
		return remoteParameters.TryGetValue(name, out value) ? value : string.Empty;
	}

	/// <summary>Host only: the value the remote config would give; null removes it.</summary>
	public static void SetRemoteParameter(string name, string value)
	{
		if (value == null)
			remoteParameters.Remove(name);
		else
			remoteParameters[name] = value;
	}
}
