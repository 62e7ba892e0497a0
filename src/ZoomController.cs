using UnityEngine;

/// <summary>
/// Sets the player's field of view for the guns' zoom levels and holds the crosshairs they show.
/// A zoomed view sees viewDistanceMultiplier times as far as the unzoomed one.
/// </summary>
public class ZoomController : MonoBehaviour
{
	public static ZoomController instnace;

	/// <summary>
	/// Indexed by a gun's normalCrosshairID and zoomCrosshairID.
	/// </summary>
	public CrosshairBase[] crosshairs;

	/// <summary>
	/// Set per level by GameData.SetupLevel.
	/// </summary>
	public float viewDistanceMultiplier = 1f;

	/// <summary>
	/// The unzoomed field of view, the one Gun sets at zoom level 0.
	/// </summary>
	public float normalFieldOfView = 60f;

	private float viewDistance;

	/// <summary>
	/// Every crosshair starts hidden; a gun shows the one of its zoom level.
	/// </summary>
	private void Awake()
	{
		instnace = this;
		foreach (CrosshairBase crosshair in crosshairs)
		{
			crosshair.Hide();
		}
	}

	private void Start()
	{
		viewDistance = CameraLook.instance.camera.farClipPlane;
	}

	public void SetZoomLevel(float fov)
	{
		Camera camera = CameraLook.instance.camera;
		camera.fieldOfView = fov;
		camera.farClipPlane = fov < normalFieldOfView ? viewDistance * viewDistanceMultiplier : viewDistance;
	}
}
