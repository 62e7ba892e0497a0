// Stand-in for the publisher SDK's RemoteParamName: the names of the remote-config parameters the
// scripts read through PluginManagerUtil.GetRemoteParameter.
public static class RemoteParamName
{
	public const string PERFORMANCE_CLASS_REDEFINE = "PERFORMANCE_CLASS_REDEFINE";
}
