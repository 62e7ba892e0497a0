// Stand-in for the publisher SDK's StatsTrackingController: only its analytics event names, which
// the scripts log through PluginManager.LogEvent with the level number appended.
public static class StatsTrackingController
{
	public enum ActivityEvent
	{
		LEVEL_WON_FUNNEL_,
		LEVEL_WON_
	}
}
