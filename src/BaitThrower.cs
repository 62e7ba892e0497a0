/*
 * Exposes a static instance with bait, prefab and animator references.
 */
using UnityEngine;

public class BaitThrower : MonoBehaviour {
	
	public static BaitThrower instance;
	public Transform bait;
	public Transform baitPrefab;
	public Animator animator;
}
