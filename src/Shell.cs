/*
 * On each collision, checks whether the other object is on the ground layer.
 */
using UnityEngine;

public class Shell : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.layer == UtilsDeadForest.groundLayerID)
		{
		}
	}
}
