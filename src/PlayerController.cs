/*
 * Tracks the player's two health pools and reacts to damage. TakeDamage drains car health first,
 * scaled by the defence multiplier that Pickup sets, and lets the person's health drop only once
 * the car is at 0. It also triggers the pickup's defences, stats, sounds and hit effects.
 * TakeDamageLagomorph hits person health directly. The damage-over-time methods run one
 * replaceable coroutine that ticks every 2 seconds until medpacks or a new call stop it. Death
 * raises PlayerDied and shows the losing end screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public static PlayerController instance;

	/// <summary>
	/// Makes the low-health voice line play on the first qualifying hit. After that, lines play
	/// only by chance.
	/// </summary>
	private bool soundBelowFifty;

	/// <summary>
	/// Time at which toxic damage is due to end. DamageOverTime checks it before resetting the bar
	/// colour.
	/// </summary>
	public float timeToEnd;

	/// <summary>
	/// Holds the running damage-over-time coroutine so that a new one can stop it first.
	/// </summary>
	private IEnumerator damageOverTime;

	public bool GODMODE;

	public float maxHealth = 10f;

	public float health = 10f;

	public float maxHealthCar = 10f;

	public float healthCar = 10f;

	public HPBar healthText;

	public HPBarCar healthCarText;

	public AudioSource takeHitsSource;

	public AudioSource carHitsSource;

	public List<AudioClip> takeHitsSounds;

	public List<AudioClip> carHitsSounds;

	/// <summary>
	/// Changed by Pickup.SetPickup when the vehicle is built, and applied only to car damage.
	/// </summary>
	public float damageMultiplierByDefence = 1f;

	public event Action<PlayerController> PlayerDied;

	public void Awake()
	{
		instance = this;
		soundBelowFifty = false;
	}

	public virtual void TakeDamage(float amount)
	{
		// Hits are ignored while the game is paused.
		if (Time.timeScale == 0f)
		{
			return;
		}
		if (!GODMODE)
		{
			if (GameData.levelNumber == 1)
			{
				// On level 1, incoming damage is cut to a third, and person health is never
				// reduced on this path.
				amount /= 3f;
			}
			PickupController.instance.pickup.ActivateDefense();
			GameStatsGatherer.instance.TakeDamage(amount);
			// Stats record the unscaled amount, but the car loses the scaled one: a hit of 3 with
			// multiplier 0.25 removes 0.75. The result is clamped to 0–10.
			healthCar = Mathf.Clamp(healthCar - amount * damageMultiplierByDefence, 0f, 10f);
			if (healthCar > 0f && carHitsSounds.Count > 0)
			{
				carHitsSource.clip = carHitsSounds[UnityEngine.Random.Range(0, carHitsSounds.Count)];
				carHitsSource.Play();
			}
			healthCarText.SetValue(healthCar / maxHealthCar);
			HitView.instance.GotHitCar();
			if( healthCar <= 0f)
			{
				if (GameData.levelNumber > 1)
				{
					health = Mathf.Clamp(health - amount, 0f, 10f);
				}
				if (!takeHitsSource.isPlaying && health > 50f && takeHitsSounds.Count > 0)
				{
					takeHitsSource.clip = takeHitsSounds[UnityEngine.Random.Range(0, takeHitsSounds.Count - 1)];
					takeHitsSource.Play();
				}
				if (!soundBelowFifty && health <= 50f)
				{
					soundBelowFifty = true;
					SniperSoundController.instance.PlaySound(new string[6] { "oh_comeon_you_gotta_be_kidding_me1", "shh_ouch1", "shout1", "shout2", "that_hurts_you_freak3", "YMM1" }, "woman");
				}
				else if (UnityEngine.Random.Range(0, 10) > 4)
				{
					SniperSoundController.instance.PlaySound(new string[6] { "oh_comeon_you_gotta_be_kidding_me1", "shh_ouch1", "shout1", "shout2", "that_hurts_you_freak3", "YMM1" }, "woman");
				}
				SniperSoundController.instance.PlaySound("hit1");
				healthText.SetValue(health / maxHealth);
				HitView.instance.GotHit();
			}
			// Death needs both pools to be empty. Nothing here blocks this from running again on
			// later hits.
			if (health + healthCar <= 0f)
			{
				OnPlayerDied(this);
				SniperEngineGUI.instance.ShowEndGameScreen(false);
				SniperSoundController.instance.PlaySound("lastBreath");
			}
		}
	}

	/// <summary>
	/// Skips the car and the defence multiplier: the full amount comes off person health, and there
	/// is no level-1 reduction.
	/// </summary>
	public virtual void TakeDamageLagomorph(float amount)
	{
		if (Time.timeScale == 0f)
		{
			return;
		}
		if (!GODMODE)
		{
			PickupController.instance.pickup.ActivateDefense();
			GameStatsGatherer.instance.TakeDamage(amount);
			health = Mathf.Clamp(health - amount, 0f, 10f);
			if (!takeHitsSource.isPlaying && takeHitsSounds.Count > 0)
			{
				// Picks among the first five clips (indices 0–4), or fewer when the list is shorter.
				takeHitsSource.clip = takeHitsSounds[UnityEngine.Random.Range(0, Mathf.Min(5, takeHitsSounds.Count))];
				takeHitsSource.Play();
			}
			if (health <= 10f)
			{
				// Values 7–9 out of 0–9 give a 3-in-10 chance of a voice line.
				if (UnityEngine.Random.Range(0, 10) > 6)
				{
					SniperSoundController.instance.PlaySound(new string[7] { "breathing1", "game_over_man_game_over1", "ive_got_a_bad_filling_about_this1", "man_this_is_some_kind_of_nightmare1", "oh_no_no_no_no3", "oh_shit_im_done2", "uu_that_doesnt_look_to_good1" }, "woman");
				}
			}
			else if (UnityEngine.Random.Range(0, 10) > 6)
			{
				SniperSoundController.instance.PlaySound(new string[6] { "oh_comeon_you_gotta_be_kidding_me1", "shh_ouch1", "shout1", "shout2", "that_hurts_you_freak3", "YMM1" }, "woman");
			}
			SniperSoundController.instance.PlaySound("hit1");
			healthText.SetValue(health / maxHealth);
			HitView.instance.GotHit();
			if (health <= 0f)
			{
				OnPlayerDied(this);
				SniperEngineGUI.instance.ShowEndGameScreen(false);
				SniperSoundController.instance.PlaySound("lastBreath");
			}
		}
	}

	public virtual void TakeDamageOverTime(float amount, float time)
	{
		// The end time is set even in GODMODE, though no damage starts in that case.
		timeToEnd = Time.time + time;
		if (!GODMODE)
		{
			// Only one damage-over-time coroutine runs at once; a new call replaces the old one.
			if (damageOverTime != null)
			{
				StopCoroutine(damageOverTime);
			}
			damageOverTime = DamageOverTime(amount, time);
			StartCoroutine(damageOverTime);
		}
	}

	public virtual void TakeDamageOverTimeInfinite(float amount)
	{
		if (!GODMODE)
		{
			if (damageOverTime != null)
			{
				StopCoroutine(damageOverTime);
			}
			damageOverTime = DamageOverTimeInfinite(amount);
			StartCoroutine(damageOverTime);
		}
	}

	public void Use_MEDPACK_LARGE()
	{
		// StopAllCoroutines ends any damage-over-time effect, and any other coroutine this
		// component is running.
		StopAllCoroutines();
		healthText.ChangeColor(Color.white);
		health = maxHealth;
		healthText.SetValue(health / maxHealth);
	}

	public void Use_MEDPACK_MEDIUM()
	{
		StopAllCoroutines();
		healthText.ChangeColor(Color.white);
		// Adds half of max health and clamps: with max 10 and health 7, health becomes 10.
		health = Mathf.Clamp(health + maxHealth * 0.5f, 0f, maxHealth);
		healthText.SetValue(health / maxHealth);
	}

	public void Use_MEDPACK_SMALL()
	{
		StopAllCoroutines();
		healthText.ChangeColor(Color.white);
		health = Mathf.Clamp(health + maxHealth * 0.3f, 0f, maxHealth);
		healthText.SetValue(health / maxHealth);
	}

	private IEnumerator DamageOverTime(float amount, float time)
	{
		float amountDamaged = 0f;
		// Damage is split into time ticks that come 2 seconds apart. For example, amount 4 and
		// time 2 give 2 per tick over 2 ticks, about 4 seconds in all.
		float dot = amount / time;
		while (amountDamaged < amount)
		{
			healthText.ChangeColor(Color.green);
			// Unlike TakeDamage, this subtraction is not clamped, so health can drop below 0.
			health -= dot;
			SniperSoundController.instance.PlaySound("ToxicGoo");
			if (!takeHitsSource.isPlaying && takeHitsSounds.Count > 5)
			{
				// Uses index 5 or 6, of those the list has.
				takeHitsSource.clip = takeHitsSounds[UnityEngine.Random.Range(5, Mathf.Min(7, takeHitsSounds.Count))];
				takeHitsSource.Play();
			}
			amountDamaged += dot;
			GameStatsGatherer.instance.TakeDamage(dot);
			healthText.SetValue(health / maxHealth);
			HitView.instance.GotHitToxic();
			if (health <= 0f)
			{
				OnPlayerDied(this);
				SniperEngineGUI.instance.ShowEndGameScreen(false);
				SniperSoundController.instance.PlaySound("lastBreath");
			}
			yield return new WaitForSeconds(2f);
		}
		// The bar goes back to white only if no later call has pushed timeToEnd further out.
		if (Time.time >= timeToEnd)
		{
			healthText.ChangeColor(Color.white);
		}
	}

	private IEnumerator DamageOverTimeInfinite(float amount)
	{
		float amountDamaged = 0f;
		// Takes off a tenth of amount every 2 seconds, until a medpack or another damage-over-time
		// call stops it.
		float dot = amount / 10f;
		while (true)
		{
			healthText.ChangeColor(Color.green);
			health -= dot;
			SniperSoundController.instance.PlaySound("ToxicGoo");
			if (!takeHitsSource.isPlaying && takeHitsSounds.Count > 5)
			{
				takeHitsSource.clip = takeHitsSounds[UnityEngine.Random.Range(5, Mathf.Min(7, takeHitsSounds.Count))];
				takeHitsSource.Play();
			}
			amountDamaged += dot;
			GameStatsGatherer.instance.TakeDamage(dot);
			healthText.SetValue(health / maxHealth);
			HitView.instance.GotHitToxic();
			if (health <= 0f)
			{
				OnPlayerDied(this);
				SniperEngineGUI.instance.ShowEndGameScreen(false);
				SniperSoundController.instance.PlaySound("lastBreath");
			}
			yield return new WaitForSeconds(2f);
		}
	}

	private void Start()
	{
		soundBelowFifty = false;
	}

	private void Update()
	{
	}

	private void OnPlayerDied(PlayerController player)
	{
		// Raises the event only if it has subscribers.
		if (this.PlayerDied != null)
		{
			this.PlayerDied(player);
		}
	}
}
