/*
 * Asks SniperSoundController to play soundName for person and completes right away, without
 * waiting for the sound to finish.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GameEventPlaySound : GameEvent
{
    public string soundName;
    public string person;

    public override void StartEvent()
    {       
        base.StartEvent();
        SniperSoundController.instance.PlaySound(soundName, person);
        EndEvent();
    }

    public override void EndEvent()
    {      
        base.EndEvent();
    }
}
