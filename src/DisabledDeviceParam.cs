using System.Collections.Generic;

/// <summary>
/// The parameters a functionality takes on one device, named as
/// DevicePerformance.GetCurrentStringIdentifier names it.
/// </summary>
public class DisabledDeviceParam
{
	public string deviceIdentifier;
	public Dictionary<string, string> parameters;
}
