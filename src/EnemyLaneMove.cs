/*
 * Shifts the world x of each listed transform by one random offset in [-0.5, 0.5], drawn once in
 * Awake, so each pooled copy keeps a fixed sideways offset.
 */
using UnityEngine;

public class EnemyLaneMove : MonoBehaviour 
{
	public Transform[]						elementsToMove;


	private float							shift;

	private Vector3							targetPosition;

	void Awake()
	{
		shift = Random.Range(-0.5f, 0.5f);
		for (int i=0; i<elementsToMove.Length; i++)
		{
			targetPosition			= elementsToMove[i].position;
			targetPosition.x		+= shift;
			elementsToMove[i].position = targetPosition;
		}
	}
}
