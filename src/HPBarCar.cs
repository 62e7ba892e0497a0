/// <summary>
/// The car's health bar.
/// </summary>
public class HPBarCar : HPBar
{
}
