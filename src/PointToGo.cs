using UnityEngine;

/// <summary>
/// A place the player can move to: a tap on its collider puts the player's view there, as the
/// pickup puts it at its fire point.
/// </summary>
public class PointToGo : MonoBehaviour
{
	/// <summary>
	/// Called by InputController each frame: a tap is cast from the player's camera, and a
	/// PointToGo it hits takes the player.
	/// </summary>
	public static void CheckInput()
	{
		if (!Input.GetMouseButtonDown(0))
		{
			return;
		}
		RaycastHit hit;
		if (Physics.Raycast(CameraLook.instance.camera.ScreenPointToRay(Input.mousePosition), out hit))
		{
			PointToGo point = hit.collider.GetComponent<PointToGo>();
			if (point != null)
			{
				point.Go();
			}
		}
	}

	private void Go()
	{
		CameraLook.instance.transform.parent = transform;
		CameraLook.instance.transform.localPosition = Vector3.zero;
	}
}
