using System.Collections.Generic;
using Performance;

/// <summary>
/// The parameters a functionality takes on devices of a performance class and slower ones.
/// </summary>
public class DisabledClassParam
{
	public DevicePerformanceClass performanceClass;
	public Dictionary<string, string> parameters;
}
