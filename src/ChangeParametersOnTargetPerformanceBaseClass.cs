using System;
using System.Collections.Generic;
using UnityEngine;
using Performance;

/// <summary>
/// Sets up a functionality for the device it runs on. On Awake the remote settings of the
/// functionality are tried first, then the subclass's local defaults: of each, the parameters for
/// this device if it is listed, else those for its performance class, go to SetParameters until
/// one is accepted.
/// </summary>
public abstract class ChangeParametersOnTargetPerformanceBaseClass : MonoBehaviour
{
	protected PerformanceFunctionality functionality;
	protected DisabledFunctionalityParams localParameters;

	protected virtual void Awake()
	{
		InitFunctionalityParams(functionality);

		if (!ApplyParameters(DevicePerformance.Instance.GetRemoteSettings(functionality)))
		{
			ApplyParameters(localParameters);
		}
	}

	private bool ApplyParameters(DisabledFunctionalityParams functionalityParams)
	{
		if (functionalityParams == null)
		{
			return false;
		}

		if (DevicePerformance.Instance.ContainsCurrentDevice(functionalityParams))
		{
			string deviceID = DevicePerformance.Instance.GetCurrentStringIdentifier();
			DisabledDeviceParam deviceParam = Array.Find(functionalityParams.deviceParams, x => x.deviceIdentifier.Equals(deviceID));
			if (SetParameters(deviceParam.parameters))
			{
				return true;
			}
		}

		DisabledClassParam classParam = DevicePerformance.Instance.GetValueForCurrentClass(functionalityParams);
		return classParam != null && SetParameters(classParam.parameters);
	}

	/// <summary>
	/// Applies the parameters; false when they hold nothing this functionality can use.
	/// </summary>
	protected abstract bool SetParameters(Dictionary<string, string> parameters);

	/// <summary>
	/// Fills localParameters with the subclass's defaults for the functionality.
	/// </summary>
	protected abstract void InitFunctionalityParams(PerformanceFunctionality func);
}
