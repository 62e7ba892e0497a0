/*
 * Hands its unitToSpawn to the Spawner when started and then completes immediately through the
 * base end logic.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GameEventAddUnitsToSpawn : GameEvent
{
	public UnitToSpawn unitToSpawn;
	
	
	
	public override void StartEvent()
	{
		base.StartEvent();
	
		Spawner.instance.AddUnitToSpawn(unitToSpawn);

        EndEvent();
	}
	
	public override void EndEvent()
	{
		base.EndEvent();
	}
	
	public override string GetText()
	{
		return string.Empty;
	}
}
