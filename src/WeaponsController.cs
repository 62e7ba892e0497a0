using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Arms the player with the weapons of GameData.choosedWeapons: each kind's prefab from
/// weaponsPath by WeaponsDefinitions.WeaponTypeToPrefabName, under this object (Gun.Start looks
/// for its camera here), its damage by WeaponsDefinitions.GetWeaponStats at the level bought in
/// the shop. Shows the first one, swaps on InputController's switchWeapon, and throws the bait
/// power-ups.
/// </summary>
public class WeaponsController : MonoBehaviour
{
	public static WeaponsController instance;

	public string weaponsPath = "SniperEngine/Prefabs/Weapons/";

	public List<Gun> weapons = new List<Gun>();

	public Gun currentWeapon;

	/// <summary>
	/// Set by the gun when it has finished coming in (Gun.ShowEnd) and going away (Gun.HideEnd).
	/// </summary>
	public bool weaponShowed;

	public bool weaponHidden;

	/// <summary>
	/// The hand that throws the meat: its bait transform is where the meat starts, its baitPrefab
	/// the meat.
	/// </summary>
	public BaitThrower baitThrower;

	public float meatThrowForce = 500f;

	private void Awake()
	{
		instance = this;
		foreach (WeaponType type in GameData.choosedWeapons)
		{
			Transform prefab = Resources.Load<Transform>(weaponsPath + WeaponsDefinitions.WeaponTypeToPrefabName(type));
			Gun gun = Object.Instantiate(prefab, transform.position, transform.rotation).GetComponent<Gun>();
			gun.transform.parent = transform;
			// ItemGame keeps the level bought under "<item>_level"; the weapon kinds are named as
			// the shop items.
			gun.damage = WeaponsDefinitions.GetWeaponStats(type.ToString(), PlayerPrefs.GetInt(type.ToString() + "_level")).storePower;
			gun.gameObject.SetActive(false);
			weapons.Add(gun);
		}
		currentWeapon = weapons[0];
	}

	private void Start()
	{
		currentWeapon.Show();
	}

	private void Update()
	{
		// A swap starts only once the current weapon is fully in.
		if (InputController.inputData.switchWeapon && weaponShowed && weapons.Count > 1)
		{
			StartCoroutine(SwitchWeapon());
		}
	}

	/// <summary>
	/// Puts the current weapon away and brings in the next one of the list.
	/// </summary>
	private IEnumerator SwitchWeapon()
	{
		weaponShowed = false;
		weaponHidden = false;
		currentWeapon.Hide();
		while (!weaponHidden)
		{
			yield return null;
		}
		currentWeapon = weapons[(weapons.IndexOf(currentWeapon) + 1) % weapons.Count];
		currentWeapon.Show();
	}

	/// <summary>
	/// Throws the meat bait along the view; it lures units once it lands.
	/// </summary>
	public void ThrowMeat()
	{
		Transform meat = Object.Instantiate(baitThrower.baitPrefab, baitThrower.bait.position, baitThrower.bait.rotation);
		meat.GetComponent<Bait>().Set(currentWeapon);
		meat.GetComponent<Rigidbody>().AddForce(CameraLook.instance.transform.forward * meatThrowForce);
	}

	/// <summary>
	/// Fires the bait grenade of the power-up's colour from the current gun's GranadeBaitLauncher.
	/// </summary>
	public void ShotBaitGranade(PowerUpType type)
	{
		Ammo granade = currentWeapon.GetComponent<GranadeBaitLauncher>().getBulletPrefab(type);
		Object.Instantiate<Transform>(granade.transform).GetComponent<Ammo>().Set(currentWeapon);
	}
}
