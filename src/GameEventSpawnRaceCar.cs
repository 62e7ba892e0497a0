/*
 * Tells PlayerVehicleController to start the race and completes immediately.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GameEventSpawnRaceCar : GameEvent {

    public override void StartEvent()
    {
        base.StartEvent();
        PlayerVehicleController.Instance.StartRace();
        EndEvent();
    }

    public override void EndEvent()
    {
        base.EndEvent();
    }
}
