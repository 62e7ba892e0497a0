/*
 * Drives a first-person weapon in Unity. Each frame, Update reads InputController.inputData and
 * routes it to reloading, firing and zooming, then eases the crosshair spread. A shot takes a
 * round from the clip (except in UNLIMITED), plays a fire clip sped up to fit shootDelay, spawns
 * an Ammo bullet, ejects a shell and stuns CameraLook. Reload sets isReloading, and
 * ReloadingInProgress runs every frame until the clip is refilled, either all at once after
 * reloadTime or one round per reload clip. Zoom moves the gun with tweens named "zoom" and swaps
 * crosshairs through ZoomController, but SetZoomLevel does nothing until Show's tween finishes and
 * sets canFire.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gun : MonoBehaviour
{
	/// <summary>
	/// Decides where reloads draw from: UNLIMITED never spends clip rounds, LIMITED_CLIP_SIZE
	/// refills for free, LIMITED_CLIP_AMOUNT uses up currentClips and LIMITED_AMMO_AMOUNT draws
	/// from currentPocketAmmo.
	/// </summary>
	public enum AmmoMode
	{
		UNLIMITED,
		LIMITED_CLIP_SIZE,
		LIMITED_CLIP_AMOUNT,
		LIMITED_AMMO_AMOUNT
	}

	/// <summary>
	/// BULLET_BY_BULLET adds one round per play of the "reload" clip; LIMITED_CLIP_AMOUNT always
	/// reloads the whole clip whatever this is set to.
	/// </summary>
	public enum ReloadMode
	{
		WHOLE_CLIP,
		BULLET_BY_BULLET
	}

	/// <summary>
	/// With NONE, ZoomIn, ZoomOut and ZoomToggle do nothing, and SetZoomLevel only records the
	/// level.
	/// </summary>
	public enum ZoomType
	{
		NONE,
		SIMPLE_ZOOM,
		SNIPER_ZOOM
	}

	public Gun.ZoomType zoomType;

	public Vector3 normalPosition;

	public int normalCrosshairID;

	public Vector3 zoomPosition;

	public int zoomCrosshairID;

	/// <summary>
	/// Under SNIPER_ZOOM, SetZoomLevel indexes this list directly with the zoom level (index 0 is
	/// unzoomed), so input for levels 1 to 3 throws if the list is shorter.
	/// </summary>
	public List<float> zoomLevels;

	public Transform firePoint;

	public Transform customCinematicBullet;

	public Transform slowMotionFireEffect;

	/// <summary>
	/// Fixed base added to currentSpread only when the value is sent to the crosshair.
	/// </summary>
	public float spread = 0f;

	/// <summary>
	/// Grows by fireSpread with each shot and shrinks by fireSpreadEase per second in UpdateSpread,
	/// never going below 0.
	/// </summary>
	public float currentSpread;

	/// <summary>
	/// Extra spread that stays in currentSpread while unzoomed and is not affected by the
	/// per-second decay.
	/// </summary>
	public float nonZoomSpread = 0.01f;

	public float fireSpread = 0.01f;

	public float fireSpreadEase = 0.05f;

	/// <summary>
	/// Minimum seconds between shots; it also sets the fire clip speed and the delay before
	/// ReturnToZoom.
	/// </summary>
	public float shootDelay = 1f;

	public float damage = 1f;

	public float bulletSpawnDelay = 0f;

	/// <summary>
	/// Length of a whole-clip reload in seconds; the "reload" clip is sped up or slowed down to fit
	/// it.
	/// </summary>
	public float reloadTime = 3f;

	public SoundDefinition fireSound;

	public SoundDefinition reloadSound;

	public bool allowCinematicMode = true;

	public Transform flashPrefab;

	public float shootUpDrag = 1f;

	private Camera cam;

	public Ammo bulletPrefab;

	public Gun.AmmoMode ammoMode;

	public Gun.ReloadMode reloadMode;

	public bool automatic = true;

	public bool autoReload = true;

	/// <summary>
	/// Lets a fire press end a bullet-by-bullet reload early, once at least one round is in the
	/// clip.
	/// </summary>
	public bool breakableReload;

	/// <summary>
	/// Drops to zoom level 0 for each shot and goes back to the previous level after shootDelay.
	/// </summary>
	public bool unzoomEveryShoot;

	public Transform shellSpawnPosition;

	public Transform shellPrefab;

	public ParticleSystem shellParticleSystem;

	[HideInInspector]
	public Flash flash;

	public float flashScale = 1f;

	public int clipSize = 10;

	public int clipsAmount = 10;

	public int ammoAmount = 10;

	/// <summary>
	/// Time.time of the last shot; CanShoot refuses until shootDelay has passed since then.
	/// </summary>
	private float lastShoot;

	public bool isReloading;

	private float reloadStartTime = float.MinValue;

	/// <summary>
	/// Ammo counts are floats but only change by whole amounts, which is why the exact == checks
	/// against 0 and clipSize hold.
	/// </summary>
	public float currentClips;

	public float currentAmmo;

	public float currentPocketAmmo;

	public int currentZoomLevel;

	/// <summary>
	/// When set, Update never calls Fire; OneShot is a separate entry that spends no ammo and
	/// records no stats.
	/// </summary>
	public bool oneShot;

	/// <summary>
	/// Local position the gun tweens to when hidden and starts from when shown.
	/// </summary>
	private Vector3 hiddenPosition = new Vector3(0.2683802f, -1.0935228f, 0.0350035f);

	/// <summary>
	/// Lerp factor for easing the field of view back to 60; Mathf.Lerp clamps it to 1, so the
	/// default 5 snaps the view in one frame.
	/// </summary>
	public float step = 5f;

	private CrosshairBase currentPointer;

	/// <summary>
	/// Becomes true only in ShowEnd and false in Hide; it gates both CanShoot and SetZoomLevel.
	/// </summary>
	private bool canFire;

	private float lastCustomIdleAnim;

	/// <summary>
	/// Seconds until the next random idle clip; redrawn between 8 and 15 after each check.
	/// </summary>
	private float iddleAnimDelay = 10f;

	private bool breakReload;

	private Animation anim;

	/// <summary>
	/// Zoom level saved before a reload or an unzoomed shot and restored when that ends.
	/// </summary>
	private int beforeReloadZoomLevel;

	private Renderer[] renderers;

	/// <summary>
	/// Higher layers override lower ones in the legacy Animation system, so fire and idle2/3 (layer
	/// 2) play over idle1, and reload clips (layer 3) play over everything. "fire" is the only clip
	/// that is not null-checked, so it must exist. The flash is parented to firePoint so it follows
	/// the muzzle.
	/// </summary>
	private void Awake()
	{
		this.renderers = base.GetComponentsInChildren<Renderer>();
		this.anim = base.GetComponent<Animation>();
		this.anim["fire"].layer = 2;
		if (this.anim["fire_last"] != null)
		{
			this.anim["fire_last"].layer = 2;
		}
		if (this.anim["reload_before"] != null)
		{
			this.anim["reload_before"].layer = 3;
		}
		if (this.anim["reload_after"] != null)
		{
			this.anim["reload_after"].layer = 3;
		}
		if (this.anim["reload"] != null)
		{
			this.anim["reload"].layer = 3;
		}
		if (this.anim["idle1"] != null)
		{
			this.anim["idle1"].layer = 0;
		}
		if (this.anim["idleNoAmmo"] != null)
		{
			this.anim["idleNoAmmo"].layer = 1;
		}
		if (this.anim["idle2"] != null)
		{
			this.anim["idle2"].layer = 2;
		}
		if (this.anim["idle3"] != null)
		{
			this.anim["idle3"].layer = 2;
		}
		if (this.anim["idle1"] != null)
		{
			this.anim.Play("idle1");
		}
		if (this.flashPrefab != null)
		{
			this.flash = UnityEngine.Object.Instantiate(this.flashPrefab, this.firePoint.position, this.firePoint.rotation).GetComponent<Flash>();
			this.flash.transform.parent = this.firePoint;
		}
	}

	/// <summary>
	/// Clip, clips and pocket counts start full; the camera is looked up among the parent's
	/// children, so the gun must have a parent.
	/// </summary>
	private void Start()
	{
		this.currentAmmo = this.clipSize;
		this.currentClips = this.clipsAmount;
		this.currentPocketAmmo = this.ammoAmount;
		this.EnablePointer(this.normalCrosshairID);
		this.cam = base.transform.parent.GetComponentInChildren<Camera>();
	}

	private void Update()
	{
		this.IddleAnims();
		// While reloading, reload and fire input are ignored; zoom input is still read, but
		// ZoomIn, ZoomOut and ZoomToggle refuse it.
		if (this.isReloading)
		{
			this.ReloadingInProgress();
		}
		else if (InputController.inputData.reload)
		{
			this.Reload();
		}
		else if (InputController.inputData.fireStart || (InputController.inputData.fireHold && this.automatic))
		{
			if (this.CanShoot())
			{
				if (!this.oneShot)
				{
					this.Fire();
				}
			}
			else if (this.cam != null && this.currentZoomLevel == 0)
			{
				// Fire sets the field of view to 61 as a kick; this pulls it back to 60 while fire
				// is held but no shot is possible.
				this.cam.fieldOfView = Mathf.Lerp(this.cam.fieldOfView, 60f, this.step);
			}
		}
		if (InputController.inputData.zoomIn)
		{
			this.ZoomIn();
		}
		if (InputController.inputData.zoomOut)
		{
			this.ZoomOut();
		}
		if (InputController.inputData.zoomToogle)
		{
			this.ZoomToggle();
		}
		if (InputController.inputData.setZoomLevel1)
		{
			this.SetZoomLevel(1);
		}
		if (InputController.inputData.setZoomLevel2)
		{
			this.SetZoomLevel(2);
		}
		if (InputController.inputData.setZoomLevel3)
		{
			this.SetZoomLevel(3);
		}
		this.UpdateSpread();
	}

	/// <summary>
	/// Takes nonZoomSpread off before the decay and adds it back afterwards, so only the spread
	/// from firing decays. Example: spread 0.05, nonZoom 0.01, ease 0.05, deltaTime 0.02 gives
	/// 0.04, then 0.039, then 0.049.
	/// </summary>
	public void UpdateSpread()
	{
		if (this.currentZoomLevel == 0)
		{
			this.currentSpread = Mathf.Max(0f, this.currentSpread - this.nonZoomSpread);
		}
		this.currentSpread = Mathf.Max(0f, this.currentSpread - this.fireSpreadEase * Time.deltaTime);
		if (this.currentZoomLevel == 0)
		{
			this.currentSpread += this.nonZoomSpread;
		}
		// currentPointer is set in Start, so this needs Start to have run.
		this.currentPointer.SetSpread(this.currentSpread + this.spread);
	}

	/// <summary>
	/// Fire does not check CanShoot itself; Update calls it only after CanShoot returns true.
	/// </summary>
	public void Fire()
	{
		if (this.unzoomEveryShoot)
		{
			this.beforeReloadZoomLevel = this.currentZoomLevel;
			this.SetZoomLevel(0);
		}
		this.fireSound.Play(UnityEngine.Random.Range(0.9f, 1f));
		GameStatsGatherer.instance.ShootFired();
		if (this.ammoMode != Gun.AmmoMode.UNLIMITED)
		{
			this.currentAmmo -= 1f;
		}
		this.lastShoot = Time.time;
			
		if (this.flash != null)
		{
			this.flash.Fire(this);
		}
		if (this.shellParticleSystem != null)
		{
			this.shellParticleSystem.Emit(1);
		}
		string animName = "fire";
		// LastAmmo is checked after the round was taken, so "fire_last" plays on the shot that
		// empties the clip.
		if (this.LastAmmo() && this.anim["fire_last"] != null)
		{
			animName = "fire_last";
		}
		// Speeds the clip up so it ends within shootDelay, but never slows it down. Example: a 0.5
		// s clip with shootDelay 0.25 gives 0.53/0.25 = 2.12; with shootDelay 1 the value 0.53 is
		// clamped to 1.
		float clipLength = this.anim[animName].clip.length + 0.03f;
		float speed = clipLength / this.shootDelay;
		this.anim[animName].speed = Mathf.Clamp(speed, 1f, 3f);
		this.anim.CrossFade(animName, 0.05f);
		if (this.bulletSpawnDelay != 0f)
		{
			base.Invoke("SpawnBullet", this.bulletSpawnDelay);
		}
		else
		{
			this.SpawnBullet();
		}
		if (this.shellPrefab != null && this.shellSpawnPosition != null)
		{
			Transform shell = UnityEngine.Object.Instantiate(this.shellPrefab, this.shellSpawnPosition.position, this.shellSpawnPosition.rotation);
			shell.GetComponent<Rigidbody>().AddForce(-base.transform.right * 50f + base.transform.up * 15f);
			UnityEngine.Object.Destroy(shell.gameObject, 10f);
		}
		CameraLook.instance.Stun(this.shootUpDrag);
		// In UNLIMITED the clip never drops, so this only happens in the limited modes.
		if (this.currentAmmo == 0f)
		{
			if (this.autoReload)
			{
				this.Reload();
			}
			else if (this.anim["idleNoAmmo"] != null)
			{
				this.anim.Play("idleNoAmmo");
			}
		}
		if (this.cam != null && this.currentZoomLevel == 0)
		{
			this.cam.fieldOfView = 61f;
		}
		this.currentSpread += this.fireSpread;
		if (this.unzoomEveryShoot)
		{
			base.Invoke("ReturnToZoom", this.shootDelay);
		}
	}

	/// <summary>
	/// Same sequence as Fire but without spending ammo, recording stats, flash, shell particles,
	/// the field-of-view kick or a scheduled ReturnToZoom.
	/// </summary>
	public void OneShot()
	{
		if (this.unzoomEveryShoot)
		{
			this.beforeReloadZoomLevel = this.currentZoomLevel;
			this.SetZoomLevel(0);
		}
		this.fireSound.Play(UnityEngine.Random.Range(0.9f, 1f));
		this.lastShoot = Time.time;
		
		string animName = "fire";
		if (this.LastAmmo() && this.anim["fire_last"] != null)
		{
			animName = "fire_last";
		}
		float clipLength = this.anim[animName].clip.length + 0.03f;
		float speed = clipLength / this.shootDelay;
		this.anim[animName].speed = Mathf.Clamp(speed, 1f, 3f);
		this.anim.CrossFade(animName, 0.05f);
		if (this.bulletSpawnDelay != 0f)
		{
			base.Invoke("SpawnBullet", this.bulletSpawnDelay);
		}
		else
		{
			this.SpawnBullet();
		}
		if (this.shellPrefab != null && this.shellSpawnPosition != null)
		{
			Transform shell = UnityEngine.Object.Instantiate(this.shellPrefab, this.shellSpawnPosition.position, this.shellSpawnPosition.rotation);
			shell.GetComponent<Rigidbody>().AddForce(-base.transform.right * 50f + base.transform.up * 15f);
			UnityEngine.Object.Destroy(shell.gameObject, 10f);
		}
		CameraLook.instance.Stun(this.shootUpDrag);
		if (this.currentAmmo == 0f)
		{
			if (this.autoReload)
			{
				this.Reload();
			}
			else if (this.anim["idleNoAmmo"] != null)
			{
				this.anim.Play("idleNoAmmo");
			}
		}
		this.currentSpread += this.fireSpread;
	}

	/// <summary>
	/// Can be called by name through Invoke, so renaming it breaks delayed spawns; the new bullet
	/// receives this gun through Ammo.Set.
	/// </summary>
	public void SpawnBullet()
	{
		UnityEngine.Object.Instantiate<Transform>(this.bulletPrefab.transform).GetComponent<Ammo>().Set(this);
	}

	private void ReturnToZoom()
	{
		this.SetZoomLevel(this.beforeReloadZoomLevel);
	}

	public bool LastAmmo()
	{
	    return this.currentAmmo == 0f;
	}

	/// <summary>
	/// Has a side effect: with an empty clip and autoReload it starts a reload while returning
	/// false. The checks run in order, so a paused game refuses a shot before any reload can start.
	/// </summary>
	public bool CanShoot()
	{
		if (SniperEngineGUI.instance.IsGamePaused)
		{
			return false;
		}
		if (!this.canFire)
		{
			return false;
		}
		if (CinematicCamera.instance != null && CinematicCamera.instance.cinematicCameraOn)
		{
			return false;
		}
		if (this.isReloading)
		{
			return false;
		}
		if (this.lastShoot + this.shootDelay > Time.time)
		{
			return false;
		}
		if (this.currentAmmo <= 0f)
		{
			if (this.ammoMode == Gun.AmmoMode.UNLIMITED)
			{
				return true;
			}
			if (this.autoReload)
			{
				this.Reload();
			}
			return false;
		}
		return true;
	}

	/// <summary>
	/// The zoom drops to 0 before the early returns, so a reload refused for lack of clips or
	/// pocket ammo still leaves the gun unzoomed, with isReloading still false.
	/// </summary>
	private void Reload()
	{
		if (this.anim["idle2"] != null)
		{
			this.anim.Stop("idle2");
		}
		if (this.anim["idle3"] != null)
		{
			this.anim.Stop("idle3");
		}
		if (this.anim["idleNoAmmo"] != null)
		{
			this.anim.Stop("idleNoAmmo");
		}
		this.beforeReloadZoomLevel = this.currentZoomLevel;
		this.SetZoomLevel(0);
		if (this.ammoMode == Gun.AmmoMode.LIMITED_CLIP_AMOUNT && this.currentClips <= 0f)
		{
			return;
		}
		if (this.ammoMode == Gun.AmmoMode.LIMITED_AMMO_AMOUNT && this.currentPocketAmmo == 0f)
		{
			return;
		}
		if (this.currentPocketAmmo > 0f)
		{
			this.reloadSound.Play();
		}
		// Bullet-by-bullet mode only plays the opening clip here; ReloadingInProgress then adds
		// the rounds.
		if (this.ammoMode != Gun.AmmoMode.LIMITED_CLIP_AMOUNT && this.reloadMode == Gun.ReloadMode.BULLET_BY_BULLET)
		{
			if (this.anim["reload_before"] != null)
			{
				this.anim.Play("reload_before");
			}
			this.reloadStartTime = Time.time;
			this.isReloading = true;
		}
		else
		{
			if (this.anim["reload"] != null)
			{
				float clipLength = this.anim["reload"].clip.length + 0.03f;
				// Fits the clip to reloadTime. Example: a 2.97 s clip with reloadTime 3 gives
				// (2.97 + 0.03) / 3 = 1.0.
				this.anim["reload"].speed = clipLength / this.reloadTime;
				this.anim.Play("reload");
			}
			this.reloadStartTime = Time.time;
			this.isReloading = true;
		}
	}

	private void ReloadingStepByStepEnd()
	{
		if (this.anim["reload_after"] != null)
		{
			if (this.currentPocketAmmo > 0f)
			{
				this.reloadSound.Play();
			}
			this.anim.Play("reload_after");
			// Ends the reload 0.1 s before "reload_after" finishes; the method is called by name,
			// so keep the name.
			base.Invoke("ReloadingStepByStepAnimEnd", this.anim["reload_after"].clip.length - 0.1f);
		}
		else
		{
			this.ReloadingStepByStepAnimEnd();
		}
	}

	/// <summary>
	/// Restoring the zoom works only while canFire is true, because SetZoomLevel returns early
	/// otherwise.
	/// </summary>
	private void ReloadingStepByStepAnimEnd()
	{
		this.isReloading = false;
		this.SetZoomLevel(this.beforeReloadZoomLevel);
		this.breakReload = false;
	}

	private void ReloadingInProgress()
	{
		if (this.ammoMode != Gun.AmmoMode.LIMITED_CLIP_AMOUNT && this.reloadMode == Gun.ReloadMode.BULLET_BY_BULLET)
		{
			if (InputController.inputData.fireStart)
			{
				// A fire press is remembered and acted on at the next moment when no reload clip
				// is playing.
				this.breakReload = true;
			}
			// Steps forward only when none of the three reload clips is playing; a missing clip
			// counts as not playing.
			if ((this.anim["reload_before"] == null || !this.anim.IsPlaying("reload_before")) && (this.anim["reload"] == null || !this.anim.IsPlaying("reload")) && (this.anim["reload_after"] == null || !this.anim.IsPlaying("reload_after")))
			{
				// A break needs breakableReload and at least one round, so an empty clip keeps
				// loading.
				if (this.breakableReload && this.breakReload && this.currentAmmo >= 1f)
				{
					this.ReloadingStepByStepEnd();
					return;
				}
				switch (this.ammoMode)
				{
				// Pocket ammo is not consumed in these modes; rounds are added until the clip is
				// full.
				case Gun.AmmoMode.UNLIMITED:
				case Gun.AmmoMode.LIMITED_CLIP_SIZE:
					if (this.currentAmmo == this.clipSize)
					{
						this.ReloadingStepByStepEnd();
					}
					else
					{
						if (this.currentPocketAmmo > 0f)
						{
							this.reloadSound.Play();
						}
						if (this.anim["reload"] != null)
						{
							this.anim.Play("reload");
						}
						this.currentAmmo += 1f;
					}
					break;
				// Moves one round per pass from the pocket into the clip. Example: clipSize 5,
				// clip 3, pocket 1 gives clip 4, pocket 0, and the next pass ends the reload.
				case Gun.AmmoMode.LIMITED_AMMO_AMOUNT:
					if (this.currentAmmo == this.clipSize || this.currentPocketAmmo == 0f)
					{
						this.ReloadingStepByStepEnd();
					}
					else
					{
						if (this.currentPocketAmmo > 0f)
						{
							this.reloadSound.Play();
						}
						if (this.anim["reload"] != null)
						{
							this.anim.Play("reload");
						}
						this.currentAmmo += 1f;
						this.currentPocketAmmo -= 1f;
					}
					break;
				}
			}
		}
		else if (this.reloadStartTime + this.reloadTime < Time.time)
		{
			this.isReloading = false;
			switch (this.ammoMode)
			{
			case Gun.AmmoMode.LIMITED_CLIP_AMOUNT:
				// Takes one of the clips left and the clip is full again.
				this.currentClips -= 1f;
				this.currentAmmo = this.clipSize;
				break;
			case Gun.AmmoMode.LIMITED_AMMO_AMOUNT:
				// Tops the clip up from the pocket. Example: clipSize 10, currentAmmo 3, pocket 5:
				// 5 < 7, so the clip becomes 8 and the pocket 0; with pocket 20 the pocket becomes
				// 13 and the clip 10.
				if (this.currentPocketAmmo < this.clipSize - this.currentAmmo)
				{
					this.currentAmmo += this.currentPocketAmmo;
					this.currentPocketAmmo = 0f;
				}
				else
				{
					this.currentPocketAmmo -= this.clipSize - this.currentAmmo;
					this.currentAmmo = this.clipSize;
				}
				break;
			default:
				// UNLIMITED and LIMITED_CLIP_SIZE refill to clipSize without using anything up.
				this.currentAmmo = this.clipSize;
				break;
			}
			// isReloading was cleared above, so zoom input works again from here on.
			this.SetZoomLevel(this.beforeReloadZoomLevel);
		}
	}

	public void ZoomIn()
	{
		if (this.isReloading)
		{
			return;
		}
		switch (this.zoomType)
		{
		case Gun.ZoomType.SIMPLE_ZOOM:
			if (this.currentZoomLevel == 0)
			{
				this.SetZoomLevel(1);
			}
			break;
		case Gun.ZoomType.SNIPER_ZOOM:
			// Clamps to the last index. Example: with 4 levels, a press at level 3 stays at 3.
			this.SetZoomLevel(Mathf.Min(this.currentZoomLevel + 1, this.zoomLevels.Count - 1));
			break;
		}
	}

	public void ZoomToggle()
	{
		if (this.isReloading)
		{
			return;
		}
		switch (this.zoomType)
		{
		case Gun.ZoomType.SIMPLE_ZOOM:
			if (this.currentZoomLevel == 0)
			{
				this.SetZoomLevel(1);
			}
			else if (this.currentZoomLevel == 1)
			{
				this.SetZoomLevel(0);
			}
			break;
		case Gun.ZoomType.SNIPER_ZOOM:
			if (this.currentZoomLevel == 0)
			{
				// Steps to level 1, or stays at 0 when zoomLevels has only one entry.
				this.SetZoomLevel(Mathf.Min(this.currentZoomLevel + 1, this.zoomLevels.Count - 1));
			}
			else
			{
				this.SetZoomLevel(0);
			}
			break;
		}
	}

	public void ZoomOut()
	{
		if (this.isReloading)
		{
			return;
		}
		switch (this.zoomType)
		{
		case Gun.ZoomType.SIMPLE_ZOOM:
			if (this.currentZoomLevel == 1)
			{
				this.SetZoomLevel(0);
			}
			break;
		case Gun.ZoomType.SNIPER_ZOOM:
			this.SetZoomLevel(Mathf.Max(this.currentZoomLevel - 1, 0));
			break;
		}
	}

	/// <summary>
	/// Hides the previous crosshair before showing the one found by pointerID in ZoomController's
	/// crosshairs.
	/// </summary>
	public void EnablePointer(int pointerID)
	{
		if (this.currentPointer != null)
		{
			this.currentPointer.Hide();
		}
		this.currentPointer = ZoomController.instnace.crosshairs[pointerID];
		this.currentPointer.Show();
	}

	/// <summary>
	/// The zoom reset must come before canFire is cleared, because SetZoomLevel does nothing once
	/// canFire is false. iTween calls HideEnd by name when the tween finishes.
	/// </summary>
	public void Hide()
	{
		this.SetZoomLevel(0);
		this.canFire = false;
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"islocal",
			true,
			"position",
			this.hiddenPosition,
			"time",
			0.5f,
			"name",
			"hide",
			"oncomplete",
			"HideEnd"
		}));
	}

	private void HideEnd()
	{
		WeaponsController.instance.weaponHidden = true;
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Resets the idle timer and starts the gun at hiddenPosition. Firing stays blocked until
	/// ShowEnd runs at the end of the tween, and WeaponShake gets the target position right away.
	/// </summary>
	public void Show()
	{
		this.lastCustomIdleAnim = Time.time;
		base.gameObject.SetActive(true);
		base.transform.localPosition = this.hiddenPosition;
		if (this.anim["idle1"] != null)
		{
			this.anim.Play("idle1");
		}
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"islocal",
			true,
			"position",
			this.normalPosition,
			"time",
			0.5f,
			"name",
			"show",
			"oncomplete",
			"ShowEnd"
		}));
		WeaponShake.CurrentPosition = this.normalPosition;
	}

	private void ShowEnd()
	{
		WeaponsController.instance.weaponShowed = true;
		this.canFire = true;
	}

	/// <summary>
	/// Runs when the level-1 sniper tween finishes, so the scope crosshair appears and the model
	/// vanishes only once the gun reaches zoomPosition.
	/// </summary>
	private void ZoomToLevel1End()
	{
		this.EnablePointer(this.zoomCrosshairID);
		for (int i = 0; i < this.renderers.Length; i++)
		{
			Renderer renderer = this.renderers[i];
			renderer.enabled = false;
		}
	}

	/// <summary>
	/// Every iddleAnimDelay seconds, and only when unzoomed, picks idle2 or idle3. Random.Range
	/// with ints excludes its maximum: with both clips, Range(2, 4) gives 2 or 3. The timer resets
	/// even when zoomed, so a zoomed gun skips that turn.
	/// </summary>
	public void IddleAnims()
	{
		if (this.lastCustomIdleAnim + this.iddleAnimDelay < Time.time)
		{
			if (this.currentZoomLevel == 0)
			{
				int idleCount = 1;
				if (this.anim["idle2"] != null)
				{
					idleCount++;
				}
				if (this.anim["idle3"] != null)
				{
					idleCount++;
				}
				int idleIndex = UnityEngine.Random.Range(2, 1 + idleCount);
				if (this.anim["idle" + idleIndex] != null)
				{
					this.anim.CrossFade("idle" + idleIndex);
				}
			}
			this.lastCustomIdleAnim = Time.time;
			this.iddleAnimDelay = UnityEngine.Random.Range(8f, 15f);
		}
	}

	public void OnDestroy()
	{
		iTween.Stop("zoom");
	}

	/// <summary>
	/// Records the level before looking at zoomType. Each branch sets WeaponShake.CurrentPosition
	/// to the tween's target. Under SIMPLE_ZOOM, levels other than 0 and 1 only change
	/// currentZoomLevel. Level 0 always turns renderers back on, and levels 2 and up hide them at
	/// once, while level 1 waits for ZoomToLevel1End.
	/// </summary>
	public void SetZoomLevel(int zoomLevel)
	{
		if (!this.canFire)
		{
			return;
		}
		this.currentZoomLevel = zoomLevel;
		iTween.Stop("zoom");
		switch (this.zoomType)
		{
		case Gun.ZoomType.SIMPLE_ZOOM:
			if (zoomLevel == 0)
			{
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"islocal",
					true,
					"position",
					this.normalPosition,
					"time",
					0.5f,
					"name",
					"zoom"
				}));
				WeaponShake.CurrentPosition = this.normalPosition;
				this.EnablePointer(this.normalCrosshairID);
				ZoomController.instnace.SetZoomLevel(60f);
			}
			if (zoomLevel == 1)
			{
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"islocal",
					true,
					"position",
					this.zoomPosition,
					"time",
					0.5f,
					"name",
					"zoom"
				}));
				WeaponShake.CurrentPosition = this.zoomPosition;
				this.EnablePointer(this.normalCrosshairID);
				ZoomController.instnace.SetZoomLevel(50f);
			}
			break;
		case Gun.ZoomType.SNIPER_ZOOM:
			if (zoomLevel == 0)
			{
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"islocal",
					true,
					"position",
					this.normalPosition,
					"time",
					0.5f,
					"name",
					"zoom"
				}));
				WeaponShake.CurrentPosition = this.normalPosition;
				for (int i = 0; i < this.renderers.Length; i++)
				{
					Renderer renderer = this.renderers[i];
					renderer.enabled = true;
				}
				this.EnablePointer(this.normalCrosshairID);
			}
			else if (zoomLevel == 1)
			{
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"islocal",
					true,
					"easetype",
					iTween.EaseType.linear,
					"position",
					this.zoomPosition,
					"time",
					0.3f,
					"name",
					"zoom",
					"oncomplete",
					"ZoomToLevel1End"
				}));
				WeaponShake.CurrentPosition = this.zoomPosition;
			}
			else
			{
				iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
					"islocal",
					true,
					"position",
					this.zoomPosition,
					"time",
					0.5f,
					"name",
					"zoom"
				}));
				WeaponShake.CurrentPosition = this.zoomPosition;
				this.EnablePointer(this.zoomCrosshairID);
				for (int i = 0; i < this.renderers.Length; i++)
				{
					Renderer renderer = this.renderers[i];
					renderer.enabled = false;
				}
			}
			// Applied to every sniper level, including 0.
			ZoomController.instnace.SetZoomLevel(this.zoomLevels[zoomLevel]);
			break;
		}
	}
}
