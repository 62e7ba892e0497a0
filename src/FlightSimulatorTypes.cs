/// <summary>
/// Three flight simulator modes, two casual and one pro, numbered 0 to 2.
/// </summary>
public enum FlightSimulatorTypes { 
    casual1,
    casual2,
    pro
}
