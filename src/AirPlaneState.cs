/// <summary>
/// Four plane phases, pairing in air or on land with speeding up or down.
/// </summary>
public enum AirPlaneState
{
	inAirSpeedUp,
	inAirSpeedDown,
    onLandSpeedUp,
    onLandSpeedDown
}
