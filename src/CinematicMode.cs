/// <summary>
/// Four cinematic modes; NONE is value zero and therefore the default.
/// </summary>
public enum CinematicMode
{
    NONE,
    FOLLOW_BULLET,
    FLY_TO_TARGET,
    ROTATE_AROUND_TARGET
}
