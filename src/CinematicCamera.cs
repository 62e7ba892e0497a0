/*
 * Runs scripted camera sequences: it swaps the gameplay and GUI cameras for a dedicated cinematic
 * camera, animates letterbox belts in and out, and hands control back when a sequence is over.
 * StartCinematic picks a sequence from the Cinematic value. Most sequences set an Animator trigger
 * on the cinematic camera and subscribe a handler to AnimationEventReciver's end event; a few run
 * as timed coroutines instead. Each sequence started by StartCinematic ends the same way:
 * DisableEntranceGUI, then DisableCinematicCamera, then the cinematicEnd callback. Separately,
 * LastShootCameraStart follows a fired bullet in slow motion while ramping time scale back up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CinematicCamera : MonoBehaviour {
	/// <summary>
	/// Set in Awake so other scripts can reach this component; a later Awake on another instance
	/// replaces it.
	/// </summary>
	public static CinematicCamera instance;
	/// <summary>
	/// Camera driven by the Animator triggers; it is activated for a sequence and deactivated, with
	/// its local pose reset, afterwards.
	/// </summary>
	public Camera cinematicCamera;
	public GameObject blackBeltCamera;
	/// <summary>
	/// Letterbox belts whose local Y scale is animated between 0 and 0.3 by ShowBlackBelts and
	/// HideBlackBelts.
	/// </summary>
	public Transform[] cinematicBlackBelts;
	public Transform slowMotionFireEffectPrefab;
	/// <summary>
	/// Used for the slow-motion bullet unless the firing gun supplies its own
	/// customCinematicBullet.
	/// </summary>
	public Transform slowMotionBulletPrefab;

	[HideInInspector]
	public bool cinematicCameraOn = false;
	/// <summary>
	/// Egg object hidden by LEVEL_30 and shown again by its end handler; kept in a field because
	/// the two run at different times.
	/// </summary>
	GameObject egg;

	/// <summary>
	/// Raised once a sequence has finished and the gameplay cameras and GUI are back, and also
	/// right away for Cinematic values StartCinematic does not handle.
	/// </summary>
	public System.Action cinematicEnd;

	public void Awake () {

		instance = this;
	}

	/// <summary>
	/// Dispatches to a sequence. Cinematic.NONE still plays the LEVEL_0 animation; ENTRANCE_1 and
	/// ENTRANCE_2 share one coroutine, whose argument picks the trigger name.
	/// </summary>
	public void StartCinematic ( Cinematic cinematic ) {

		switch ( cinematic )
		{
		case Cinematic.INTRO:
			INTRO();
			break;
		case Cinematic.NONE:
			LEVEL_0();
			break;
		case Cinematic.PROLOG:
			PROLOG(); 
			break;
		case Cinematic.PROLOG_END: 
			PROLOG_END(); 
			break;
		case Cinematic.LEVEL2: 
			LEVEL2(); 
			break;
		case Cinematic.LEVEL5_RACER: 
			LEVEL5_RACER(); 
			break;
		case Cinematic.LEVEL2_ZOMBIE: 
			LEVEL2_ZOMBIE(); 
			break;
		case Cinematic.LEVEL11_UNICORN: 
			LEVEL11_UNICORN(); 
			break;
		case Cinematic.LEVEL18_CERBERUS: 
			LEVEL18_CERBERUS(); 
			break;
		case Cinematic.LEVEL_20_MANBEARPIG: 
			LEVEL_20_MANBEARPIG(); 
			break;
		case Cinematic.LEVEL_26_BOULDER: 
			LEVEL_26_BOULDER(); 
			break;
		case Cinematic.LEVEL_27_DEERGANTUA: 
			LEVEL_27_DEERGANTUA(); 
			break;
		case Cinematic.LEVEL_29_MARASLENDER: 
			LEVEL_29_MARASLENDER(); 
			break;
		case Cinematic.LEVEL_30: 
			LEVEL_30(); 
			break;
		case Cinematic.LEVEL_30END: 
			LEVEL_30END(); 
			break;
		case Cinematic.ENTRANCE_1:
			StartCoroutine( Entrance1( 1 ) );
			break;
		case Cinematic.ENTRANCE_2:
			StartCoroutine( Entrance1( 2 ) );
			break;
		case Cinematic.ENTER_RACE:	
			StartCoroutine( Race() );
			break;
		default:
			// For any other value nothing plays, but the callback still fires so the caller's
			// continuation runs.
			if (cinematicEnd != null)
				cinematicEnd();
			break;

		}
	}

	/// <summary>
	/// Animator-driven sequences all follow this shape: switch cameras, show the cinematic GUI,
	/// enable the Animator, fire a trigger, and subscribe the matching end handler, which runs when
	/// AnimationEventReciver raises animationEndEvent.
	/// </summary>
	public void LEVEL_0() {
		
		// Must run before EnableEntranceGUI: this call turns the GUI camera off and
		// EnableEntranceGUI turns it back on, so reversing them leaves the GUI camera off during
		// the sequence.
		EnableCinematicCamera ( true );
		EnableEntranceGUI();
		cinematicCamera.GetComponent<Animator>().enabled = true;
		
		cinematicCamera.GetComponent<Animator>().SetTrigger("LEVEL0");

		// In this sequence DimmManager.Instance is optional, when the dimming is enabled and when
		// the end handler disables it.
		if(DimmManager.Instance != null)
			DimmManager.Instance.EnableDimm(DimmLayer.Cinematic);
		AnimationEventReciver.Instance.animationEndEvent += EndAnimEventLEVEL_0;
	}
	
	/// <summary>
	/// The handler unsubscribes first, so it runs once per play and a later sequence's end event
	/// does not call it again.
	/// </summary>
	public void EndAnimEventLEVEL_0() {
		
		AnimationEventReciver.Instance.animationEndEvent -= EndAnimEventLEVEL_0;
		
		// Disabling the Animator stops it from driving the camera transform;
		// DisableCinematicCamera then resets the camera's local pose.
		cinematicCamera.GetComponent<Animator>().enabled = false;
		
		// Order matters: DisableEntranceGUI stops all coroutines on this component, and
		// DisableCinematicCamera then starts HideBlackBelts, which would be stopped too if these
		// two calls were swapped.
		DisableEntranceGUI();
		DisableCinematicCamera();
		
		// These run before cinematicEnd, so its listeners see the pickup animation ended and the
		// current weapon shown.
		PickupController.instance.pickup.EndAnimation();
		WeaponsController.instance.currentWeapon.Show();

		if(DimmManager.Instance != null)
			DimmManager.Instance.DisableDimm(DimmLayer.Cinematic);

		
		if ( cinematicEnd != null )
			cinematicEnd();
	}

	/// <summary>
	/// Uses DimmManagerIntro instead of DimmManager and calls it without a null check, so the intro
	/// needs that manager in the scene.
	/// </summary>
	public void INTRO() {
		
		EnableCinematicCamera ( true );
		EnableEntranceGUI();
		cinematicCamera.GetComponent<Animator>().enabled = true;
		
		cinematicCamera.GetComponent<Animator>().SetTrigger("INTRO");
		DimmManagerIntro.Instance.EnableDimm(DimmLayer.Cinematic);
		AnimationEventReciver.Instance.animationEndEvent += EndAnimEventINTRO;
	}
	
	public void EndAnimEventINTRO() {
		
		AnimationEventReciver.Instance.animationEndEvent -= EndAnimEventINTRO;
		DialogController.instance.DialogHide();
		cinematicCamera.GetComponent<Animator>().enabled = false;
		
		DisableEntranceGUI();
		DisableCinematicCamera();
		
		// DisableEntranceGUI just switched the gameplay GUI and crosshair back on; these two calls
		// turn them off again, so after the intro they stay hidden.
		SniperEngineGUI.instance.DisableGUI();
		SniperEngineGUI.instance.DisableCrosshairGUI();
		
		DimmManagerIntro.Instance.DisableDimm(DimmLayer.Cinematic);
		
		if ( cinematicEnd != null )
			cinematicEnd();
	}

	public void PROLOG() {
		
		EnableCinematicCamera ( true );
		EnableEntranceGUI();
		cinematicCamera.GetComponent<Animator>().enabled = true;
		
		cinematicCamera.GetComponent<Animator>().SetTrigger("PROLOG");

		if(DimmManager.Instance != null)
			DimmManager.Instance.EnableDimm(DimmLayer.Cinematic);
		AnimationEventReciver.Instance.animationEndEvent += EndAnimEventPROLOG;
	}
	
	public void EndAnimEventPROLOG() {
		
		AnimationEventReciver.Instance.animationEndEvent -= EndAnimEventPROLOG;
		
		cinematicCamera.GetComponent<Animator>().enabled = false;
		
		DisableEntranceGUI();
		DisableCinematicCamera();
		
		PickupController.instance.pickup.EndAnimation();
		WeaponsController.instance.currentWeapon.Show();

		if(DimmManager.Instance != null)
			DimmManager.Instance.DisableDimm(DimmLayer.Cinematic);
		
		if ( cinematicEnd != null )
			cinematicEnd();
	}

	/// <summary>
	/// Clears running game events and all spawned units before the camera takes over, so the scene
	/// plays with no units left.
	/// </summary>
	public void PROLOG_END() {
		
		GameEventsManager.instance.KillAllEvents(true);
		Spawner.instance.KillAllUnits();
		
		EnableCinematicCamera ( true );
		EnableEntranceGUI();
		cinematicCamera.GetComponent<Animator>().enabled = true;
		
		cinematicCamera.GetComponent<Animator>().SetTrigger("PROLOG_END");

		AnimationEventReciver.Instance.animationEndEvent += EndAnimEventPROLOG_END;

		// This requires a PrologAnimator in the scene; without one, prologAnimator is null and the next
		// line throws.
		PrologAnimator prologAnimator = FindObjectOfType<PrologAnimator>();
		prologAnimator.goLandroverRescu.SetActive(true);

	}
	
	public void EndAnimEventPROLOG_END() {
		
		AnimationEventReciver.Instance.animationEndEvent -= EndAnimEventPROLOG_END;
		
		cinematicCamera.GetComponent<Animator>().enabled = false;
		
		DisableEntranceGUI();
		DisableCinematicCamera();

		// This handler and the level handlers below call DimmManager.Instance without a null
		// check, so those sequences need a DimmManager in the scene.
		DimmManager.Instance.DisableDimm(DimmLayer.Cinematic);
		
		if ( cinematicEnd != null )
			cinematicEnd();
	}

	public void LEVEL2() {
		
		EnableCinematicCamera ( true );
		EnableEntranceGUI();
		cinematicCamera.GetComponent<Animator>().enabled = true;
		
		cinematicCamera.GetComponent<Animator>().SetTrigger("LEVEL2");
		
		AnimationEventReciver.Instance.animationEndEvent += EndAnimEventLEVEL2;
	}
	
	public void EndAnimEventLEVEL2() {
		
		AnimationEventReciver.Instance.animationEndEvent -= EndAnimEventLEVEL2;
		
		cinematicCamera.GetComponent<Animator>().enabled = false;
		
		DisableEntranceGUI();
		DisableCinematicCamera();
		
		PickupController.instance.pickup.EndAnimation();
		WeaponsController.instance.currentWeapon.Show();

		DimmManager.Instance.DisableDimm(DimmLayer.Cinematic);
		
		if ( cinematicEnd != null )
			cinematicEnd();
	}

	public void LEVEL2_ZOMBIE() {
		
		EnableCinematicCamera ( true );
		EnableEntranceGUI();
		cinematicCamera.GetComponent<Animator>().enabled = true;
		
		cinematicCamera.GetComponent<Animator>().SetTrigger("LEVEL2_ZOMBIE");

		AnimationEventReciver.Instance.animationEndEvent += EndAnimEventLEVEL2_ZOMBIE;

		// Music switches to the zombie-attack mode at the start of the sequence; the end handler
		// does not change it back.
		MusicController.instance.SetModeToZombieAttack();
	}
	
	public void EndAnimEventLEVEL2_ZOMBIE() {
		
		AnimationEventReciver.Instance.animationEndEvent -= EndAnimEventLEVEL2_ZOMBIE;
		
		cinematicCamera.GetComponent<Animator>().enabled = false;
		
		DisableEntranceGUI();
		DisableCinematicCamera();
		
		PickupController.instance.pickup.EndAnimation();
		WeaponsController.instance.currentWeapon.Show();

		DimmManager.Instance.DisableDimm(DimmLayer.Cinematic);
		
		if ( cinematicEnd != null )
			cinematicEnd();
	}

	public void LEVEL5_RACER() {
		
		EnableCinematicCamera ( true );
		EnableEntranceGUI();
		cinematicCamera.GetComponent<Animator>().enabled = true;
		
		// The trigger fired here is PROLOG_RACER, not a LEVEL5 name, so the camera's Animator
		// controller must define that name.
		cinematicCamera.GetComponent<Animator>().SetTrigger("PROLOG_RACER");

		AnimationEventReciver.Instance.animationEndEvent += EndAnimEventLEVEL5_RACER;
	}
	
	public void EndAnimEventLEVEL5_RACER() {
		
		AnimationEventReciver.Instance.animationEndEvent -= EndAnimEventLEVEL5_RACER;
		
		cinematicCamera.GetComponent<Animator>().enabled = false;
		
		DisableEntranceGUI();
		DisableCinematicCamera();
		
		PickupController.instance.pickup.EndAnimation();
		WeaponsController.instance.currentWeapon.Show();

		DimmManager.Instance.DisableDimm(DimmLayer.Cinematic);
		
		if ( cinematicEnd != null )
			cinematicEnd();
	}

	public void LEVEL11_UNICORN() {
		
		EnableCinematicCamera ( true );
		EnableEntranceGUI();
		cinematicCamera.GetComponent<Animator>().enabled = true;
		
		cinematicCamera.GetComponent<Animator>().SetTrigger("UNICORN");

		AnimationEventReciver.Instance.animationEndEvent += EndAnimEventLEVEL11_UNICORN;
	}
	
	public void EndAnimEventLEVEL11_UNICORN() {
		
		AnimationEventReciver.Instance.animationEndEvent -= EndAnimEventLEVEL11_UNICORN;
		
		cinematicCamera.GetComponent<Animator>().enabled = false;
		
		DisableEntranceGUI();
		DisableCinematicCamera();
		
		PickupController.instance.pickup.EndAnimation();
		WeaponsController.instance.currentWeapon.Show();

		DimmManager.Instance.DisableDimm(DimmLayer.Cinematic);
		
		if ( cinematicEnd != null )
			cinematicEnd();
	}

	public void LEVEL18_CERBERUS() {
		
		EnableCinematicCamera ( true );
		EnableEntranceGUI();
		cinematicCamera.GetComponent<Animator>().enabled = true;
		
		cinematicCamera.GetComponent<Animator>().SetTrigger("CERBERUS");

		AnimationEventReciver.Instance.animationEndEvent += EndAnimEventLEVEL18_CERBERUS;
	}
	
	public void EndAnimEventLEVEL18_CERBERUS() {
		
		AnimationEventReciver.Instance.animationEndEvent -= EndAnimEventLEVEL18_CERBERUS;
		
		cinematicCamera.GetComponent<Animator>().enabled = false;
		
		DisableEntranceGUI();
		DisableCinematicCamera();
		
		PickupController.instance.pickup.EndAnimation();
		WeaponsController.instance.currentWeapon.Show();

		DimmManager.Instance.DisableDimm(DimmLayer.Cinematic);
		
		if ( cinematicEnd != null )
			cinematicEnd();
	}

	public void LEVEL_20_MANBEARPIG() {
		
		EnableCinematicCamera ( true );
		EnableEntranceGUI();
		cinematicCamera.GetComponent<Animator>().enabled = true;
		
		cinematicCamera.GetComponent<Animator>().SetTrigger("MANBEARPIG");

		AnimationEventReciver.Instance.animationEndEvent += EndAnimEventLEVEL_20_MANBEARPIG;
	}
	
	public void EndAnimEventLEVEL_20_MANBEARPIG() {
		
		AnimationEventReciver.Instance.animationEndEvent -= EndAnimEventLEVEL_20_MANBEARPIG;
		
		cinematicCamera.GetComponent<Animator>().enabled = false;
		
		DisableEntranceGUI();
		DisableCinematicCamera();
		
		PickupController.instance.pickup.EndAnimation();
		WeaponsController.instance.currentWeapon.Show();

		DimmManager.Instance.DisableDimm(DimmLayer.Cinematic);
		
		if ( cinematicEnd != null )
			cinematicEnd();
	}

	public void LEVEL_26_BOULDER() {
		
		EnableCinematicCamera ( true );
		EnableEntranceGUI();
		cinematicCamera.GetComponent<Animator>().enabled = true;
		
		cinematicCamera.GetComponent<Animator>().SetTrigger("BOULDER");

		AnimationEventReciver.Instance.animationEndEvent += EndAnimEventLEVEL_26_BOULDER;
	}
	
	public void EndAnimEventLEVEL_26_BOULDER() {
		
		AnimationEventReciver.Instance.animationEndEvent -= EndAnimEventLEVEL_26_BOULDER;
		
		cinematicCamera.GetComponent<Animator>().enabled = false;
		
		DisableEntranceGUI();
		DisableCinematicCamera();
		
		PickupController.instance.pickup.EndAnimation();
		WeaponsController.instance.currentWeapon.Show();

		DimmManager.Instance.DisableDimm(DimmLayer.Cinematic);
		
		if ( cinematicEnd != null )
			cinematicEnd();
	}

	public void LEVEL_27_DEERGANTUA() {
		
		EnableCinematicCamera ( true );
		EnableEntranceGUI();
		cinematicCamera.GetComponent<Animator>().enabled = true;
		
		cinematicCamera.GetComponent<Animator>().SetTrigger("DEERGANTUA");

		AnimationEventReciver.Instance.animationEndEvent += EndAnimEventLEVEL_27_DEERGANTUA;
	}
	
	public void EndAnimEventLEVEL_27_DEERGANTUA() {
		
		AnimationEventReciver.Instance.animationEndEvent -= EndAnimEventLEVEL_27_DEERGANTUA;
		
		cinematicCamera.GetComponent<Animator>().enabled = false;
		
		DisableEntranceGUI();
		DisableCinematicCamera();
		
		PickupController.instance.pickup.EndAnimation();
		WeaponsController.instance.currentWeapon.Show();

		DimmManager.Instance.DisableDimm(DimmLayer.Cinematic);
		
		if ( cinematicEnd != null )
			cinematicEnd();
	}

	public void LEVEL_29_MARASLENDER() {
		
		EnableCinematicCamera ( true );
		EnableEntranceGUI();
		cinematicCamera.GetComponent<Animator>().enabled = true;
		
		cinematicCamera.GetComponent<Animator>().SetTrigger("MARA");

		AnimationEventReciver.Instance.animationEndEvent += EndAnimEventLEVEL_29_MARASLENDER;
	}
	
	public void EndAnimEventLEVEL_29_MARASLENDER() {
		
		AnimationEventReciver.Instance.animationEndEvent -= EndAnimEventLEVEL_29_MARASLENDER;
		
		cinematicCamera.GetComponent<Animator>().enabled = false;
		
		DisableEntranceGUI();
		DisableCinematicCamera();
		
		PickupController.instance.pickup.EndAnimation();
		WeaponsController.instance.currentWeapon.Show();

		DimmManager.Instance.DisableDimm(DimmLayer.Cinematic);

		
		if ( cinematicEnd != null )
			cinematicEnd();
	}

	public void LEVEL_30() {
		
		EnableCinematicCamera ( true );
		EnableEntranceGUI();
		cinematicCamera.GetComponent<Animator>().enabled = true;
		
		cinematicCamera.GetComponent<Animator>().SetTrigger("LEVEL30");

		// Looks the egg up by name each time; when none is found it only logs a message and the
		// sequence plays on.
		egg = GameObject.Find("alienEGGmesh");
		
		if ( egg != null ) {
			egg.SetActive(false);			
		}
		else {
			Debug.Log("NIE MA");
		}
		AnimationEventReciver.Instance.animationEndEvent += EndAnimEventLEVEL_30;
	}
	
	public void EndAnimEventLEVEL_30() {
		
		AnimationEventReciver.Instance.animationEndEvent -= EndAnimEventLEVEL_30;
		
		cinematicCamera.GetComponent<Animator>().enabled = false;
		
		DisableEntranceGUI();
		DisableCinematicCamera();
		
		PickupController.instance.pickup.EndAnimation();
		WeaponsController.instance.currentWeapon.Show();

		DimmManager.Instance.DisableDimm(DimmLayer.Cinematic);
		
		if ( cinematicEnd != null )
			cinematicEnd();

		// The egg comes back after cinematicEnd has run, so listeners of that callback still see
		// it inactive.
		if ( egg != null ) {
			egg.SetActive(true);
		}
		
	}

	public void LEVEL_30END() {
		
		// Collects enemies within 1000 units of Camera.main's position; they are deactivated
		// below, and nothing in this class reactivates them.
		List <UnitBase> enemies = new List<UnitBase>();
		enemies = Spawner.instance.GetEnemiesInArea (Camera.main.transform.position, 1000);
		
		EnableCinematicCamera ( true );
		EnableEntranceGUI();
		cinematicCamera.GetComponent<Animator>().enabled = true;
		
		cinematicCamera.GetComponent<Animator>().SetTrigger("LEVEL30END");

        foreach (UnitBase enemy in enemies)
           enemy.gameObject.SetActive(false);
			
		AnimationEventReciver.Instance.animationEndEvent += EndAnimEventLEVEL_30End;
	}
	
	public void EndAnimEventLEVEL_30End() {
		
		AnimationEventReciver.Instance.animationEndEvent -= EndAnimEventLEVEL_30End;
		
		cinematicCamera.GetComponent<Animator>().enabled = false;
		
		DisableEntranceGUI();
		DisableCinematicCamera();
		
		PickupController.instance.pickup.EndAnimation();
		WeaponsController.instance.currentWeapon.Show();

		DimmManager.Instance.DisableDimm(DimmLayer.Cinematic);
		
		if ( cinematicEnd != null )
			cinematicEnd();
	}


	/// <summary>
	/// Plays the PrologCamera trigger and waits four 3-second spans, 12 real seconds in all, then
	/// restores gameplay; it does not call EnableCinematicCamera itself.
	/// </summary>
	public IEnumerator Race1() {
		
		float startTime = Time.realtimeSinceStartup;

		EnableEntranceGUI();
		cinematicCamera.GetComponent<Animator>().enabled = true;
		
		cinematicCamera.GetComponent<Animator>().SetTrigger("PrologCamera");

		// realtimeSinceStartup ignores Time.timeScale, so these waits last the same even while
		// time is slowed.
		while ( Time.realtimeSinceStartup - startTime < 3) {
			
			yield return new WaitForEndOfFrame();
		}
		
		startTime = Time.realtimeSinceStartup;

		while ( Time.realtimeSinceStartup - startTime < 3) {
			
			yield return new WaitForEndOfFrame();
		}
		
		startTime = Time.realtimeSinceStartup;

		while ( Time.realtimeSinceStartup - startTime < 3) {
			
			yield return new WaitForEndOfFrame();
		}

		startTime = Time.realtimeSinceStartup;

		while ( Time.realtimeSinceStartup - startTime < 3) {
			
			yield return new WaitForEndOfFrame();
		}

		cinematicCamera.GetComponent<Animator>().enabled = false;
		
		DisableEntranceGUI();
		DisableCinematicCamera();
		
		PickupController.instance.pickup.EndAnimation();
		
		if ( cinematicEnd != null )
			cinematicEnd();
	}

	
	/// <summary>
	/// Timed dialog sequence with no Animator: 5 s with no dialog, then seven dialog spans of 6 s
	/// each, 47 real seconds before gameplay returns.
	/// </summary>
	public IEnumerator Race() {
		
		float startTime = Time.realtimeSinceStartup;
		
		EnableCinematicCamera ( true );
		EnableEntranceGUI();

		while ( Time.realtimeSinceStartup - startTime < 5) {
			
			yield return new WaitForEndOfFrame();
		}
		startTime = Time.realtimeSinceStartup;
		DialogController.instance.Dialog(0, 0);
		while ( Time.realtimeSinceStartup - startTime < 6) {
			
			yield return new WaitForEndOfFrame();
		}
		
		startTime = Time.realtimeSinceStartup;
		DialogController.instance.Dialog(1, 1);
		while ( Time.realtimeSinceStartup - startTime < 6) {
			
			yield return new WaitForEndOfFrame();
		}
		
		startTime = Time.realtimeSinceStartup;
		DialogController.instance.Dialog(2, 2);
		while ( Time.realtimeSinceStartup - startTime < 6) {
			
			yield return new WaitForEndOfFrame();
		}
		DialogController.instance.DialogEnd();

		startTime = Time.realtimeSinceStartup;
		DialogController.instance.Dialog(2, 2);
		while ( Time.realtimeSinceStartup - startTime < 6) { 
			yield return new WaitForEndOfFrame();
		}
		
		startTime = Time.realtimeSinceStartup;
		DialogController.instance.Dialog(2, 2);
		while ( Time.realtimeSinceStartup - startTime < 6) { 
			yield return new WaitForEndOfFrame();
		}
		
		startTime = Time.realtimeSinceStartup;
		DialogController.instance.Dialog(2, 2);
		while ( Time.realtimeSinceStartup - startTime < 6) { 
			yield return new WaitForEndOfFrame();
		}
		
		startTime = Time.realtimeSinceStartup;
		DialogController.instance.Dialog(2, 2);
		while ( Time.realtimeSinceStartup - startTime < 6) { 
			yield return new WaitForEndOfFrame();
		}
		DialogController.instance.DialogEnd();

		// DisableEntranceGUI calls StopAllCoroutines while this coroutine is running; the rest of
		// this step still completes because no yield follows, and HideBlackBelts starts after the
		// stop.
		DisableEntranceGUI();
		DisableCinematicCamera();
		
		PickupController.instance.pickup.EndAnimation();
		
		if ( cinematicEnd != null )
			cinematicEnd();
	}

	
	/// <summary>
	/// animID 1 or 2 gives the trigger playEntrance1 or playEntrance2; the coroutine then holds the
	/// camera for a fixed 10 real seconds regardless of the clip's length.
	/// </summary>
	public IEnumerator Entrance1(int animID) {
		
		float startTime = Time.realtimeSinceStartup;
		
		EnableCinematicCamera ( true );

		EnableEntranceGUI();

		cinematicCamera.GetComponent<Animator>().enabled = true;

		cinematicCamera.GetComponent<Animator>().SetTrigger("playEntrance" + animID);

		while ( Time.realtimeSinceStartup - startTime < 10) {
			
			yield return new WaitForEndOfFrame();
		}

		cinematicCamera.GetComponent<Animator>().enabled = false;

		DisableEntranceGUI();
		DisableCinematicCamera();

		PickupController.instance.pickup.EndAnimation();
		
		if ( cinematicEnd != null )
			cinematicEnd();
	}
	
	
	/// <summary>
	/// Shared with LastShootCamera, which reads them after LastShootCameraStart stores them; a
	/// second start overwrites them for any shot still playing.
	/// </summary>
	Bullet bullet;
	UnitBase unit;
	Transform effect;
	
	/// <summary>
	/// Only guns with allowCinematicMode get the slow-motion shot; otherwise the call does nothing.
	/// </summary>
	public void LastShootCameraStart (Bullet bullet, UnitBase unit ) {
		
		if (bullet.myGun.allowCinematicMode) {

			this.bullet = bullet;
			this.unit = unit;
			StartCoroutine (LastShootCamera ());	
		}
	}

	IEnumerator LastShootCamera () {

		
		Gun gun = bullet.myGun;

		if (gun.currentZoomLevel > 0)
		{
			gun.SetZoomLevel(0);
		}
		if ( gun.flash != null ) {
			
			gun.flash.FireEnd();
			gun.fireSound.Play (0.2f);
		}
		
		
		// 40 is the starting field of view; the follow loop below widens it toward 60.
		cinematicCamera.fieldOfView = 40;


		Transform slowMotionBulletToInstantiate;
		
		// The gun's own cinematic bullet wins over the shared prefab; the fire effect likewise
		// prefers the gun's own, falls back to the shared prefab only when the gun has a flash,
		// and otherwise none is made.
		if (gun.customCinematicBullet != null)
			slowMotionBulletToInstantiate = gun.customCinematicBullet;
		else slowMotionBulletToInstantiate = slowMotionBulletPrefab;
		
		if (gun.slowMotionFireEffect != null)
			effect = Instantiate (gun.slowMotionFireEffect, gun.firePoint.transform.position, gun.firePoint.transform.rotation);
		else if (gun.flash != null)
			effect = Instantiate (slowMotionFireEffectPrefab, gun.firePoint.transform.position, gun.firePoint.transform.rotation);
		Transform slowMotionBullet = Instantiate (slowMotionBulletToInstantiate);

		
		// Destroy is deferred to the end of the frame, so childCount does not shrink during this
		// walk and every existing child is reached; the slow-motion bullet is attached only
		// afterwards, so it is not among them.
		int i = 0;
		while (i<bullet.transform.childCount) {
			
			Destroy (bullet.transform.GetChild(i).gameObject);
			i++;
		}
		slowMotionBullet.parent = bullet.transform;
		slowMotionBullet.localPosition = Vector3.zero;
		slowMotionBullet.rotation = gun.firePoint.transform.rotation;


		float distanceToTarget = Vector3.Distance (bullet.transform.position, unit.transform.position);

		
		// Camera offset from the muzzle: 0.05 units behind along the fire direction and 0.5 units
		// to its right; the same offset is kept relative to the bullet below.
		Vector3 positionDifference = -gun.firePoint.transform.forward * 0.05f +  gun.firePoint.transform.right * 0.5f;
		
		float startTime = Time.time;

		EnableCinematicCamera(true);
		
		// At 0.0005 one scaled second lasts about 2000 real seconds; the belt animations and
		// real-time waits use unscaled time and are unaffected.
		Time.timeScale = 0.0005f;

		
		// Positions this component's transform, while rotation is applied to cinematicCamera's
		// transform.
		transform.position = gun.firePoint.transform.position + positionDifference;
		cinematicCamera.transform.LookAt (bullet.transform.position);
		
		yield return new WaitForEndOfFrame();

		
		// Scaled time: 0.001 s at timeScale 0.0005 is about 2 real seconds, during which the
		// camera turns toward the bullet at 3600 degrees per scaled second, about 0.03 degrees per
		// frame at 60 real frames per second.
		while (Time.time-startTime < 0.001f) {

			RotateCameraTowards(bullet.transform.position, Time.deltaTime * 3600f);
			yield return new WaitForEndOfFrame();
		}

		startTime = Time.time;
		while (Time.time-startTime < 1) {

			// Time.deltaTime is scaled, so each frame adds three times the last step: the scale
			// grows by a fixed fraction per real second, from 0.0005 to the cap of 1 in roughly
			// 2.5 real seconds, using about 0.33 of this loop's one scaled second.
			Time.timeScale = Mathf.Min (1, Time.timeScale + Time.deltaTime*3);
			
			// Unity's null check is also true once the bullet object has been destroyed, so
			// following stops then while the time-scale ramp continues.
			if (bullet != null) {

				RotateCameraTowards(bullet.transform.position, Time.deltaTime * 7200f);
				// Step length is proportional to the remaining gap: at deltaTime 0.01 the camera
				// covers half the distance each frame, and at deltaTime 0.02 or more it lands on
				// the target in one step.
				transform.position = Vector3.MoveTowards (transform.position, bullet.transform.position + positionDifference, Time.deltaTime * 50 * Vector3.Distance (transform.position, bullet.transform.position));
				// Lerp clamps its factor to 1, so once deltaTime reaches about 0.00014 the field
				// of view is simply 60; at the earliest slow frames, e.g. deltaTime 0.0000083, it
				// is about 41.
				cinematicCamera.fieldOfView = Mathf.Lerp (40, 60, Time.deltaTime * 7200f);
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		
		
		
		// The shot ends with only DisableCinematicCamera, without DisableEntranceGUI or
		// cinematicEnd, since this coroutine never enabled the cinematic GUI.
		if (effect != null)
			Destroy (effect.gameObject);
		DisableCinematicCamera();
	}
	
	/// <summary>
	/// Turns the cinematic camera by at most maxDegrees toward the point; RotateTowards never
	/// overshoots, so a large limit just snaps to the target direction.
	/// </summary>
	public void RotateCameraTowards ( Vector3 targetPoint, float maxDegrees ) {

		Quaternion desiredRotation = Quaternion.LookRotation( targetPoint - cinematicCamera.transform.position);
		Quaternion rotation = Quaternion.RotateTowards(cinematicCamera.transform.rotation, desiredRotation, maxDegrees);
		
		cinematicCamera.transform.rotation = rotation;
	}

	/// <summary>
	/// Shows the camera with a solid-colour clear first; ShowBlackBelts switches it to the skybox a
	/// frame later, after the belt camera is active. Every call in this class passes true.
	/// </summary>
	void EnableCinematicCamera ( bool blackBelts ) {
		
		cinematicCamera.clearFlags = CameraClearFlags.SolidColor;
		cinematicCamera.enabled = true;
		
		// Turns off the GUI and gameplay cameras; EnableEntranceGUI turns the GUI camera back on
		// where a sequence wants the cinematic GUI.
		QGUIManager.instance.GUICamera.enabled = false;
		CameraLook.instance.camera.enabled = false;
		
		cinematicCameraOn = true;
		cinematicCamera.gameObject.SetActive(true);
		
		if ( blackBelts )
			StartCoroutine (ShowBlackBelts());
	}

	/// <summary>
	/// Shows the cinematic GUI layer in place of the gameplay GUI and crosshair.
	/// </summary>
	public void EnableEntranceGUI() {

		QGUIManager.instance.GUICamera.enabled = true;
		
		SniperEngineGUI.instance.DisableGUI();
		SniperEngineGUI.instance.DisableCrosshairGUI();
		
		SniperEngineGUI.instance.EnableCinematicGUI();
	}
	public void DisableEntranceGUI() {

		QGUIManager.instance.GUICamera.enabled = false;
		
		SniperEngineGUI.instance.EnableGUI();
		SniperEngineGUI.instance.EnableCrosshairGUI();
		DialogController.instance.DialogEnd();
		SniperEngineGUI.instance.DisableCinematicGUI();
		// Stops every coroutine on this component, including belt animations and timed sequences
		// still in progress.
		StopAllCoroutines();
		// cinematicEnd is raised by each end handler that calls this, once its sequence is over.
	}
	
	/// <summary>
	/// Resets the camera's local pose so the next Animator sequence starts from zero offset and
	/// identity rotation.
	/// </summary>
	public void DisableCinematicCamera() {
		
		QGUIManager.instance.GUICamera.enabled = true;
		
		CameraLook.instance.camera.enabled = true;
		cinematicCameraOn = false;

		cinematicCamera.gameObject.SetActive( false );
		cinematicCamera.transform.localPosition = Vector3.zero;
		cinematicCamera.transform.localRotation = Quaternion.identity;
		// Belts always collapse from 0.3, even if ShowBlackBelts was stopped before reaching it.
		StartCoroutine (HideBlackBelts());
	}
	
	IEnumerator ShowBlackBelts () {
		
		blackBeltCamera.SetActive ( true );
		
		yield return new WaitForEndOfFrame (); //wait one frame
		
		cinematicCamera.enabled = true;
		cinematicCamera.clearFlags = CameraClearFlags.Skybox;
		
		float startTime = Time.unscaledTime;
		float yscale = 0;
		
		// Y scale is min(0.3, elapsed / 2) in unscaled time, so the belts take 0.6 real seconds to
		// open fully, e.g. 0.1 after 0.2 s, regardless of Time.timeScale.
		while (yscale < 0.3f) {

			yscale = Mathf.Min (0.3f, (Time.unscaledTime - startTime) / 2f);
			
			int i = 0;
			// With an empty belt array this loop does nothing and the coroutine acts as a plain
			// timer.
			while (i < cinematicBlackBelts.Length) {

				Vector3 newScale = cinematicBlackBelts[i].localScale;
				newScale.y = yscale;
				cinematicBlackBelts[i].localScale = newScale;
				
				i++;
			}
			
			yield return new WaitForEndOfFrame();
		}
		
	}
	
	IEnumerator HideBlackBelts () {
		
		float startTime = Time.unscaledTime;
		float yscale = 0.3f;
		
		while (yscale > 0) {

			// Mirror of the opening: 0.3 minus elapsed / 2, reaching 0 after 0.6 real seconds,
			// after which the belt camera is turned off.
			yscale = Mathf.Max (0, 0.3f - (Time.unscaledTime - startTime) / 2f);
			
			int i = 0;
			while (i < cinematicBlackBelts.Length) {
				
				Vector3 newScale = cinematicBlackBelts[i].localScale;
				newScale.y = yscale;
				cinematicBlackBelts[i].localScale = newScale;

				i++;
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		blackBeltCamera.SetActive( false );
	}
	
	/// <summary>
	/// Start and Update are empty; all work runs through the public calls and coroutines above.
	/// </summary>
	void Start() {
		
	}
	
	void Update () {
		
	}
	
}
