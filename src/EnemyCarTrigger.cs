/*
 * Forwards this car's trigger hits with other enemy cars to its EnemyCarControler, and registers
 * its own collider as the controller's mainCollider, whose size CalculateSpeedChange uses.
 */
using UnityEngine;

public class EnemyCarTrigger : MonoBehaviour 
{
	public EnemyCarControler	enemyCarControler;


	public Collider lastHit;

	void Awake()
	{
		enemyCarControler.mainCollider = this.GetComponent<Collider>();
	}

	void OnTriggerEnter(Collider col) 
	{
		lastHit = col;
		if (!enemyCarControler.isUsed)
			return;
		
		if (col.gameObject.layer == LayerMask.NameToLayer("EnemyCar") && enemyCarControler != null)
		{
			enemyCarControler.CollideWithOtherEnemy(col);
		}
	}

	void OnTriggerExit(Collider col) 
	{
		if (!enemyCarControler.isUsed)
			return;
	}
}
