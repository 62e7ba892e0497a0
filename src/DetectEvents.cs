/// <summary>
/// Two press-detection modes: pressed alone, or pressed while over.
/// </summary>
public enum DetectEvents {
    Pressed,
    PressedAndOver
}
