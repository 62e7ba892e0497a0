/// <summary>
/// The deer blind's health bar in level 0.
/// </summary>
public class HPBarDeerBlind : HPBar
{
}
