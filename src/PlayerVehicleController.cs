using UnityEngine;

/// <summary>
/// The player's vehicle in the race levels. It waits on the track until StartRace sets it going
/// at ConfRacer.maxSpeed with its engine sound; its PlayerTrackController drives it along its lane.
/// </summary>
public class PlayerVehicleController : MonoBehaviour
{
	/// <summary>
	/// Raised by StartRace.
	/// </summary>
	public event System.Action			eventStartGame;

	private static PlayerVehicleController	instance;
	/// <summary>
	/// Lazily finds the scene instance on first access.
	/// </summary>
	public static PlayerVehicleController Instance
	{
		get
		{
			if (instance == null)
				instance = FindObjectOfType(typeof(PlayerVehicleController)) as PlayerVehicleController;

			return instance;
		}
	}

	/// <summary>
	/// The engine sound.
	/// </summary>
	public AudioSource					audioSource;

	private PlayerTrackController		trackController;

	public TrackElement currentElement
	{
		get { return trackController.currentElement; }
	}

	public float speed
	{
		get { return trackController.speed; }
	}

	void Awake()
	{
		trackController	= GetComponent<PlayerTrackController>();
		audioSource		= GetComponent<AudioSource>();
	}

	public void StartRace()
	{
		trackController.SetSpeed(ConfRacer.maxSpeed);
		audioSource.Play();

		if (eventStartGame != null)
			eventStartGame();
	}
}
