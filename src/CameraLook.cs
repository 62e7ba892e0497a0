using UnityEngine;

/// <summary>
/// The player's view. A drag turns it by InputController.inputData.screenMoveVector, faster with a
/// higher Conf.AimingSensitive and slower while zoomed; shots kick it up (Stun), hits and the level
/// shake it. Bullets fly along its forward.
/// </summary>
public class CameraLook : MonoBehaviour
{
	public static CameraLook instance;

	/// <summary>
	/// The player's camera; the first camera under this object when none is assigned.
	/// </summary>
	public Camera camera;

	/// <summary>
	/// Degrees turned per pixel of drag at aiming sensitivity 0 and at 1, in the 60 degree view.
	/// </summary>
	public float minSensitivity = 0.05f;

	public float maxSensitivity = 0.3f;

	public float minPitch = -60f;

	public float maxPitch = 60f;

	/// <summary>
	/// Degrees per second at which a shot's kick settles back.
	/// </summary>
	public float stunRecovery = 10f;

	/// <summary>
	/// Shake in degrees and its length in seconds for one hit on the player.
	/// </summary>
	public float hitShake = 1f;

	public float hitShakeTime = 0.3f;

	private float yaw;

	private float pitch;

	private float stun;

	private float screenShake;

	private float hitShakeEnd = float.MinValue;

	private void Awake()
	{
		instance = this;
		if (camera == null)
		{
			camera = GetComponentInChildren<Camera>();
		}
	}

	private void Start()
	{
		Vector3 angles = transform.localEulerAngles;
		yaw = angles.y;
		pitch = angles.x > 180f ? angles.x - 360f : angles.x;
	}

	/// <summary>
	/// The view stays still while time is stopped (pause, end screen).
	/// </summary>
	private void Update()
	{
		if (Time.timeScale == 0f)
		{
			return;
		}
		Vector2 move = InputController.inputData.screenMoveVector;
		float sensitivity = Mathf.Lerp(minSensitivity, maxSensitivity, Conf.AimingSensitive) * camera.fieldOfView / 60f;
		yaw += move.x * sensitivity;
		pitch = Mathf.Clamp(pitch - move.y * sensitivity, minPitch, maxPitch);
		stun = Mathf.MoveTowards(stun, 0f, stunRecovery * Time.deltaTime);
		float shake = CurrentShake();
		float shakeX = 0f;
		float shakeY = 0f;
		if (shake > 0f)
		{
			shakeX = Random.Range(-shake, shake);
			shakeY = Random.Range(-shake, shake);
		}
		transform.localRotation = Quaternion.Euler(pitch - stun + shakeX, yaw + shakeY, 0f);
	}

	/// <summary>
	/// The shake in degrees this frame: the level's screen shake plus a recent hit.
	/// </summary>
	public float CurrentShake()
	{
		return screenShake + (Time.time < hitShakeEnd ? hitShake : 0f);
	}

	/// <summary>
	/// Recoil: kicks the view up by amount degrees, settling back at stunRecovery.
	/// </summary>
	public void Stun(float amount)
	{
		stun += amount;
	}

	/// <summary>
	/// Keeps the view shaking by amount degrees until set again; 0 stops it.
	/// </summary>
	public void ShakeScreen(float amount)
	{
		screenShake = amount;
	}

	/// <summary>
	/// A blow on the player: the view shakes for hitShakeTime.
	/// </summary>
	public void HitEffect()
	{
		hitShakeEnd = Time.time + hitShakeTime;
	}
}
