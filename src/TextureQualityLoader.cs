using UnityEngine;
using Performance;

/// <summary>
/// Gives materials the textures the device can take: on Awake each material gets its low-res
/// texture on a Medium_Slow or slower device, its hi-res one otherwise. The alpha textures that go
/// with them are set by ExClippingShaderHandler.
/// </summary>
public class TextureQualityLoader : MonoBehaviour
{
	[System.Serializable]
	public class MaterialData
	{
		public Material material;
		/// <summary>Resources paths of the textures, without and with the alpha channel.</summary>
		public string pathLowResAndroid_no_alpha;
		public string pathLowResAndroid_alpha;
		public string pathHiResAndroid_no_alpha;
		public string pathHiResAndroid_alpha;
	}

	public MaterialData[] materialData;

	void Awake()
	{
		bool lowRes = DevicePerformance.Instance.ClassSlowerEqual(DevicePerformanceClass.Medium_Slow);
		foreach (MaterialData data in materialData)
		{
			Texture2D texture = Resources.Load(lowRes ? data.pathLowResAndroid_no_alpha : data.pathHiResAndroid_no_alpha, typeof(Texture2D)) as Texture2D;
			if (texture != null)
			{
				data.material.mainTexture = texture;
			}
		}
	}
}
