/*
 * Switches Unity's quality level by name for the QUALITY_SETTINGS functionality. Awake waits for
 * ApplicationInitialization to be ready, then sets the functionality, sets a 60 fps frame-rate
 * target and runs the base Awake. InitFunctionalityParams turns the inspector arrays of per-class
 * and per-device level names into localParameters entries under the "quality" key. SetParameters
 * applies such a dictionary by looking the name up in QualitySettings.names.
 */
using System.Collections.Generic;
using UnityEngine;
using Performance;

public class ChangeQualitySettings: ChangeParametersOnTargetPerformanceBaseClass 
{
	public QualityClassChange[] qualityClass;
	public QualityDeviceChange[] qualityDevices;

	readonly string qualityParamName = "quality";

	[System.Serializable]
	public class QualityClassChange
	{
		public DevicePerformanceClass devicePerformance;
		public string qualitySettingName;
	}

	[System.Serializable]
	public class QualityDeviceChange
	{
		public iOSDeviceType deviceType;
		public string qualitySettingName;
	}

	protected override void Awake()
	{
		if (ApplicationInitialization.IsInitialized)
		{
			InitQuality();
		}
		else 
		{
			ApplicationInitialization.InitializedEvent += InitQuality;
		}
	}

	void InitQuality()
	{
		// Unsubscribing keeps a later InitializedEvent from running setup twice; on the direct
		// call from Awake there is nothing to remove, so this does nothing.
		ApplicationInitialization.InitializedEvent -= InitQuality;

		functionality = PerformanceFunctionality.QUALITY_SETTINGS;
		Application.targetFrameRate = 60;
		base.Awake ();
	}
	
	protected override bool SetParameters(Dictionary<string, string> parameters)
	{
		bool res = false;
		string paramValue = null;
		// Null or empty parameters, a missing "quality" key or an unknown level name return false.
		if (parameters != null && parameters.Count > 0 && parameters.TryGetValue(qualityParamName, out paramValue))
		{
			for (int i = 0; i < QualitySettings.names.Length; i++)
			{
				// The match is exact and case-sensitive, and the first index wins: names
				// {"Low","High"} with "High" sets level 1.
				if (QualitySettings.names[i] == paramValue)
				{
					QualitySettings.SetQualityLevel(i);
					res = true;
					break;
				}
			}
		}
		return res;
	}

	protected override void InitFunctionalityParams(PerformanceFunctionality func)
	{
		localParameters = new DisabledFunctionalityParams();

		localParameters.functionalityType = PerformanceFunctionality.QUALITY_SETTINGS;

		// An empty inspector array leaves classParams or deviceParams unassigned here.
		if (qualityClass.Length > 0)
		{
			localParameters.classParams = new DisabledClassParam[qualityClass.Length];
			for (int i = 0; i < qualityClass.Length; i++) 
			{
				localParameters.classParams[i] = new DisabledClassParam();
				localParameters.classParams[i].performanceClass = qualityClass[i].devicePerformance;
				localParameters.classParams[i].parameters = new Dictionary<string, string>();
				localParameters.classParams[i].parameters[qualityParamName] = qualityClass[i].qualitySettingName;
			}
		}

		if (qualityDevices.Length > 0)
		{
			localParameters.deviceParams = new DisabledDeviceParam[qualityDevices.Length];
			for (int i = 0; i < qualityDevices.Length; i++) 
			{
				localParameters.deviceParams[i] = new DisabledDeviceParam();
				// The enum name matches what DevicePerformance.GetCurrentStringIdentifier returns
				// on iOS.
				localParameters.deviceParams[i].deviceIdentifier = qualityDevices[i].deviceType.ToString();
				localParameters.deviceParams[i].parameters = new Dictionary<string, string>();
				localParameters.deviceParams[i].parameters[qualityParamName] = qualityDevices[i].qualitySettingName;
			}
		}
	}
}
