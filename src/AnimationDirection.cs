/// <summary>
/// Four cardinal animation directions, numbered 0 to 3 in declared order.
/// </summary>
public enum AnimationDirection {
    LEFT,
    RIGHT,
    UP,
    DOWN
}
