/*
 * Holds four weapon prefab references assigned in the inspector.
 */
using UnityEngine;

public class FreeGuns : MonoBehaviour {
	public GameObject iron_storm;
	public GameObject harris_heavy_50;
	public GameObject crossbolt;
	public GameObject thunderbolt;
}
