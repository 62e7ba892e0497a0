/*
 * Each test sets up ApplicationInitialization, builds a ChangeQualitySettings with the class and
 * device lists it is given, and then reads which Unity quality level was applied. Remote
 * QUALITY_SETTINGS parameters are set through PluginManagerUtil to show how a remote entry for the
 * device competes with the local class list. The remote parameter and the DevicePerformance
 * singleton are reset afterwards.
 */
using System.Reflection;
using Performance;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class QualityTests : EngineTest
	{
		/// <summary>
		/// The object is inactive while the lists are set, so the component's start-up code sees
		/// them when the object is activated.
		/// </summary>
		static ChangeQualitySettings Quality(ChangeQualitySettings.QualityClassChange[] classes, ChangeQualitySettings.QualityDeviceChange[] devices)
		{
			GameObject go = new GameObject("Quality");
			go.SetActive(false);
			ChangeQualitySettings quality = go.AddComponent<ChangeQualitySettings>();
			quality.qualityClass = classes;
			quality.qualityDevices = devices;
			go.SetActive(true);
			return quality;
		}

		static ChangeQualitySettings.QualityClassChange Class(DevicePerformanceClass c, string name)
		{
			return new ChangeQualitySettings.QualityClassChange { devicePerformance = c, qualitySettingName = name };
		}

		[Fact]
		public void QualityLevelOfTheDevicesClassIsApplied()
		{
			// Starting from level 5 makes the applied change visible.
			QualitySettings.SetQualityLevel(5);
			new GameObject("App").AddComponent<ApplicationInitialization>();
			// the stand-in device is of class Fast: the lowest listed class at or above it counts
			Quality(new[] { Class(DevicePerformanceClass.Fast, "Simple"), Class(DevicePerformanceClass.Slow, "Fastest") },
				new ChangeQualitySettings.QualityDeviceChange[0]);
			Assert.Equal(DevicePerformanceClass.Fast, DevicePerformance.Instance.PerformanceClass);
			Assert.Equal("Simple", QualitySettings.names[QualitySettings.GetQualityLevel()]);
			// The applied settings also set a 60 fps target frame rate.
			Assert.Equal(60, Application.targetFrameRate);
			// a functionality without remote settings has no class entry
			Assert.Null(DevicePerformance.Instance.GetValueForCurrentClass(PerformanceFunctionality.SHADOWS));
		}

		[Fact]
		public void ARemoteEntryForTheDeviceWinsOverTheLocalClassUnlessItNamesNoQualityLevel()
		{
			ChangeQualitySettings.QualityClassChange[] local = { Class(DevicePerformanceClass.Fast, "Good") };
			ChangeQualitySettings.QualityDeviceChange[] noDevices = new ChangeQualitySettings.QualityDeviceChange[0];
			try
			{
				new GameObject("App").AddComponent<ApplicationInitialization>();
				Quality(local, noDevices);
				Assert.Equal("Good", QualitySettings.names[QualitySettings.GetQualityLevel()]);

				// A remote entry for the device "Undefined" that names Simple replaces the local
				// Fast entry's Good.
				PluginManagerUtil.SetRemoteParameter("QUALITY_SETTINGS", "{\"deviceParams\":[{\"deviceIdentifier\":\"Undefined\",\"parameters\":{\"quality\":\"Simple\"}}]}");
				new GameObject("App").AddComponent<ApplicationInitialization>();
				Quality(local, noDevices);
				Assert.Equal("Simple", QualitySettings.names[QualitySettings.GetQualityLevel()]);

				// With the remote entry naming Ultra, the local Good applies again.
				PluginManagerUtil.SetRemoteParameter("QUALITY_SETTINGS", "{\"deviceParams\":[{\"deviceIdentifier\":\"Undefined\",\"parameters\":{\"quality\":\"Ultra\"}}]}");
				new GameObject("App").AddComponent<ApplicationInitialization>();
				Quality(local, noDevices);
				Assert.Equal("Good", QualitySettings.names[QualitySettings.GetQualityLevel()]);
			}
			finally
			{
				// the remote settings are read once a run: the next test starts a new one
				PluginManagerUtil.SetRemoteParameter("QUALITY_SETTINGS", null);
				// Reflection clears DevicePerformance's private static instance, so the next test
				// creates a fresh one.
				typeof(DevicePerformance).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			}
		}
	}
}
