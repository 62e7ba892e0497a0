/*
 * Respawn-named plane phases; a separate type from AirPlaneState despite similar members.
 */
using UnityEngine;

public enum AirplaneState 
{   
    inAirSpeedUp,
    inAirSpeedDown,
    onLandRespawnSpeedUp,
    onLandRespawnSpeedDown
}
