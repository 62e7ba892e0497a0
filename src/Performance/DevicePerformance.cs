/*
 * Keeps the device's performance class in a singleton and answers per-functionality questions from
 * remote parameters. InitPerformance parses one remote parameter per PerformanceFunctionality into
 * remotePerformanceSettings and reads the class-redefinition config. It then sets the class to
 * Fast with the identifier "Undefined", flags itself initialized and raises
 * PerformanceInitialized; until then remote lookups return null. Queries compare the current class
 * with thresholds through ClassSlowerEqual, pick a per-class entry with GetValueForCurrentClass
 * and match per-device lists with ContainsCurrentDevice. SetPerformanceClass changes the class,
 * swaps material shaders through SetShaders when the new class is Medium_Slow or slower, and
 * raises PerformanceClassChanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Performance
{
	/// <summary>
	/// Every value, NONE included, is read as a remote parameter key through its name in
	/// SetupPerformanceParameters.
	/// </summary>
	public enum PerformanceFunctionality
	{
		NONE,
		CURSOR_TRAIL, 
		SHADOWS,
		CAMERA_SHAKE,
		QUALITY_SETTINGS,
		CAMERA_FOV,
		LIMIT_FPS,
		TOON_OUTLINE,
		LIMIT_DETAIL,
		GRAPHICS_QUALITY
	}
	
	/// <summary>
	/// Values rise from None to Fast and ClassSlowerEqual compares them with &lt;=, so declaration
	/// order is the speed order.
	/// </summary>
	public enum DevicePerformanceClass
	{
		None,
		Slowest,
		Slow,
		Medium_Slow,
		Medium,
		Fast
	}

	public class DevicePerformance
	{
		public DevicePerformanceClass PerformanceClass { get; private set; }
		public string DeviceIndentifier { get; private set; }

		public event Action PerformanceClassChanged;
		public event Action PerformanceInitialized;

		public bool IsInitialized { get; private set; }

		/// <summary>
		/// Stays null until some functionality has a parseable remote parameter, which
		/// GetRemoteSettings allows for.
		/// </summary>
		Dictionary<PerformanceFunctionality, DisabledFunctionalityParams> remotePerformanceSettings;

		// Materials SetShaders has already gone through, so none is replaced twice.
		List<Material> shadedMaterials = new List<Material>();

		static DevicePerformance instance;

		public static DevicePerformance Instance
		{
			get
			{
				if (instance == null)
					instance = new DevicePerformance();
				return instance;
			}
		}

		/// <summary>
		/// The class is set after remote settings are parsed and before PerformanceInitialized
		/// fires, so handlers see both.
		/// </summary>
		public void InitPerformance()
		{
			SetupPerformanceParameters();
			UpdateRemotePerformaceClasses();
			EstablishPerformanceClass();

			OnPerformanceInitialized();
		}
	
		private void SetupPerformanceParameters()
		{
			foreach (PerformanceFunctionality functionality in Enum.GetValues(typeof(PerformanceFunctionality)))
			{
				// For example, SHADOWS reads the parameter named "SHADOWS". A null or empty value,
				// or one that ParseFromString returns null for, leaves that functionality without
				// settings.
				string remoteParameter = PluginManagerUtil.GetRemoteParameter(functionality.ToString());
				if (!String.IsNullOrEmpty(remoteParameter))
				{
					DisabledFunctionalityParams functionalityParams = DisabledFunctionalityParams.ParseFromString(remoteParameter);
					if (functionalityParams != null)
					{
						// The type comes from the key that was read, overriding whatever the
						// parsed text set.
						functionalityParams.functionalityType = functionality;
						if (remotePerformanceSettings == null)
						{
							remotePerformanceSettings = new Dictionary<PerformanceFunctionality, DisabledFunctionalityParams>();
						}

						remotePerformanceSettings[functionality] = functionalityParams;
					}
				}
			}
		}

		void UpdateRemotePerformaceClasses()
		{
			PerformanceClassConfig config = PerformanceClassConfig.ParseFromString(PluginManagerUtil.GetRemoteParameter(RemoteParamName.PERFORMANCE_CLASS_REDEFINE));
			if (config != null && config.performanceClassDefinition != null)
			{
				Dictionary<string, DevicePerformanceClass> devices = new Dictionary<string, DevicePerformanceClass>();

				for (int i = 0; i < config.performanceClassDefinition.Length; i++)
				{
					// A device type listed under several definitions keeps the class of the last
					// one.
					for (int j = 0; j < config.performanceClassDefinition[i].deviceTypes.Length; j++)
					{
						devices[config.performanceClassDefinition[i].deviceTypes[j]] =  config.performanceClassDefinition[i].performanceClass;
					}
				}
			}
		}

		public bool ClassSlowerEqual(PerformanceFunctionality functionality, DevicePerformanceClass performanceClass)
		{
			return ClassSlowerEqual(GetRemoteSettings(functionality), performanceClass);
		}

		/// <summary>
		/// Null parameters, or ones typed NONE, use the given threshold as is; otherwise
		/// GetDefaultFunctionalityClass may replace it with the remote class.
		/// </summary>
		public bool ClassSlowerEqual(DisabledFunctionalityParams functionalityParams, DevicePerformanceClass performanceClass)
		{
			if (functionalityParams != null && functionalityParams.functionalityType != PerformanceFunctionality.NONE)
			{
				return ClassSlowerEqual(GetDefaultFunctionalityClass(functionalityParams, performanceClass));
			}
			return ClassSlowerEqual(performanceClass);
		}

		public bool ClassSlowerEqual(DevicePerformanceClass performanceClass)
		{
			// With the current class Medium_Slow, a threshold of Medium gives true and Slow gives
			// false.
			return PerformanceClass <= performanceClass;
		}

		public bool ContainsCurrentDevice(DisabledFunctionalityParams functionalityParameters)
		{
			string deviceStringID = GetCurrentStringIdentifier();
			// Null deviceParams means no device is listed; identifiers must match exactly.
			return functionalityParameters.deviceParams != null && Array.Exists(functionalityParameters.deviceParams, x => x.deviceIdentifier.Equals(deviceStringID));
		}

		public bool IsOpenGL1()
		{
			return false;
		}

		private void EstablishPerformanceClass()
		{
			// Only SetPerformanceClass changes the class afterwards; the identifier keeps this
			// value.
			PerformanceClass = DevicePerformanceClass.Fast;
			DeviceIndentifier = "Undefined";
		}


		public DisabledFunctionalityParams GetRemoteSettings(PerformanceFunctionality functionalityType)
		{
			DisabledFunctionalityParams functionalityParams;
			if (remotePerformanceSettings != null && remotePerformanceSettings.TryGetValue(functionalityType, out functionalityParams))
			{
				return functionalityParams;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// True only when remote settings exist for the functionality and list the current device's
		/// identifier.
		/// </summary>
		public bool IsFunctionalityDisabledOnDevice(PerformanceFunctionality functionalityType)
		{
			DisabledFunctionalityParams functionalityParams = GetRemoteSettings(functionalityType);
			if (functionalityParams != null)
			{
				return ContainsCurrentDevice(functionalityParams);
			}
			else
			{
				return false;
			}
		}

		private DevicePerformanceClass GetDefaultFunctionalityClass(PerformanceFunctionality functionalityType, DevicePerformanceClass defaultClass)
		{
			return GetDefaultFunctionalityClass(GetRemoteSettings(functionalityType), defaultClass);
		}

		private DevicePerformanceClass GetDefaultFunctionalityClass(DisabledFunctionalityParams functionalityParams, DevicePerformanceClass defaultClass)
		{
			// Only the first class entry counts. ClassDefined with no entries yields None, so
			// ClassSlowerEqual then holds only for a current class of None; any other case keeps
			// defaultClass.
			if (functionalityParams != null && functionalityParams.ClassDefined)
			{
				if (functionalityParams.classParams != null && functionalityParams.classParams.Length > 0)
				{
					if (Enum.IsDefined(typeof(PerformanceFunctionality), (int) functionalityParams.classParams[0].performanceClass))
					{
						return functionalityParams.classParams[0].performanceClass;
					}
				}
				else
				{
					return DevicePerformanceClass.None;
				}
			}
			return defaultClass;
		}

		public DisabledClassParam GetValueForCurrentClass(PerformanceFunctionality functionalityType)
		{
			return GetValueForCurrentClass(GetRemoteSettings(functionalityType));
		}

		public DisabledClassParam GetValueForCurrentClass(DisabledFunctionalityParams functionalityParameters)
		{
			if (functionalityParameters != null && functionalityParameters.classParams != null && functionalityParameters.classParams.Length > 0)
			{
				// Sorts the caller's array in place, slowest first, so the loop returns the
				// slowest entry not below the current class, or null if all are below. For
				// example, entries Slow and Fast with the current class Medium skip Slow and
				// return Fast.
				Array.Sort(functionalityParameters.classParams, 
				           delegate(DisabledClassParam a, DisabledClassParam b) 
				{ 
					return ((int) a.performanceClass).CompareTo((int) b.performanceClass);
				});
				
				for (int i = 0; i < functionalityParameters.classParams.Length; i++) 
				{
					if (Instance.ClassSlowerEqual( functionalityParameters.classParams[i].performanceClass ) )
					{
						UnityEngine.Debug.Log("!!!!!!!!!!! RETURN FOR " + functionalityParameters.classParams[i].performanceClass + " CURRENT IS " + PerformanceClass);
						return functionalityParameters.classParams[i];
					}
				}
			}
			return null;
		}
		
		public string GetCurrentStringIdentifier()
		{
			// iOS devices are identified by their DeviceType name, others by DeviceIndentifier.
			if (Instance.DeviceType != iOSDeviceType.Not_iOS)
			{
				return Instance.DeviceType.ToString();
			}
			else
			{
				return Instance.DeviceIndentifier;
			}
		}

		// Shaders
		public void SetShaders()
		{
			SetShaders(false);
		}

		public void SetShaders(bool isForced)
		{
			// Runs for None, Slowest, Slow and Medium_Slow, or for any class when forced.
			if (ClassSlowerEqual(DevicePerformanceClass.Medium_Slow) || isForced)
			{
				// replace shaders
				Shader[] highShaders = new Shader [] 
				{
					Shader.Find("Unlit/Texture"),
					Shader.Find("Unlit/Transparent Cutout"),
					Shader.Find("Unlit/Transparent"),

					Shader.Find("Mobile/Diffuse"),
					Shader.Find("Diffuse"),
					Shader.Find("Diffuse"),
					Shader.Find("Diffuse"),
					Shader.Find("Unlit/Texture"),
				};

				// Paired with highShaders by index: a material on normalShaders[i] gets
				// highShaders[i], e.g. Standard becomes Diffuse and Custom/GarageDiffuse becomes
				// Unlit/Texture. A pair whose high shader Shader.Find did not return is skipped.
				Shader[] normalShaders = new Shader [] 
				{
					Shader.Find("Mobile/Diffuse"),
					Shader.Find("Transparent/Cutout/Diffuse"),
					Shader.Find("Transparent/Diffuse"),

					Shader.Find("Mobile/Bumped Diffuse"),
					Shader.Find("Standard (Specular setup)"),
					Shader.Find("Standard"),
					Shader.Find("Reflective/Diffuse"),
					Shader.Find("Custom/GarageDiffuse"),
				};

				Renderer [] renderers = UnityEngine.Object.FindObjectsOfType(typeof(Renderer)) as Renderer [];
				if (renderers != null)
				{
					// Shared materials are edited, so every renderer using one sees the change. A
					// material is listed once, and only on the first pass that finds it: a replaced
					// shader is never replaced again by the shader paired with it.
					List<Material> materials = new List<Material>();

					foreach (Renderer renderer in renderers) 
					{
						for (int m = 0; m < renderer.sharedMaterials.Length; m++)
						{
							if (renderer.sharedMaterials[m] != null && !shadedMaterials.Contains(renderer.sharedMaterials[m]))
							{
								shadedMaterials.Add(renderer.sharedMaterials[m]);
								materials.Add(renderer.sharedMaterials[m]);
							}
						}
					}

					// Each material is checked against all eight pairs; after a swap, the new
					// shader matches no later normalShaders entry.
					foreach (Material material in materials) 
					{
						for (int i = 0; i < normalShaders.Length; i++)
						{
							if (material != null && material.shader != null 
							    && highShaders[i] != null && material.shader == normalShaders[i])
							{
								// Standard materials whose _Mode float is 3 get
								// Custom/Unlit/Transparent instead, and continue skips the paired
								// assignment.
								if (material.shader.name == "Standard" 
								    || material.shader.name == "Standard (Specular setup)")
								{
									if (material.GetFloat("_Mode") == 3)
									{
										material.shader = Shader.Find("Custom/Unlit/Transparent");
										continue;
									}
								}
								material.shader = highShaders[i];
							}
						}
					}
				}
			}
		}

		public void SetPerformanceClass(DevicePerformanceClass performanceClass) 
		{
			// Setting the current class again does nothing: no shader pass and no event.
			if (PerformanceClass != performanceClass)
			{
				PerformanceClass = performanceClass;

				UnityEngine.Debug.LogWarning("-----> Device Performace changed to: " + performanceClass);

				// Shaders are swapped before listeners are told, so they already see the new
				// materials.
				SetShaders();
				
				OnPerformanceClassChanged();
			}
		}

		void OnPerformanceClassChanged()
		{
			if (PerformanceClassChanged != null)
				PerformanceClassChanged();
		}

		void OnPerformanceInitialized()
		{
			// Set before the event is raised, so handlers already read IsInitialized as true.
			IsInitialized = true;

			if (PerformanceInitialized != null)
				PerformanceInitialized();
		}

		public iOSDeviceType DeviceType { get; private set; }
	}
}
