/// <summary>
/// An attack point around the protected object: a unit attacking from it hurts that object instead
/// of the player.
/// </summary>
public class UnitProtectAttackPoint : UnitAttackPoint
{
}
