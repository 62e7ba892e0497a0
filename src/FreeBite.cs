/*
 * Holds three prefab references, small, medium and high, set in the inspector.
 */
using UnityEngine;

public class FreeBite : MonoBehaviour {
		public GameObject smallPB;
		public GameObject mediumPB;
		public GameObject highPB;
}
