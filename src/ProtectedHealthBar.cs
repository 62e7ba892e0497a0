using UnityEngine;

/// <summary>
/// The health bar over the protected object, made from the "SniperEngine/Prefabs/ProtectedHealthBar"
/// prefab, which must carry this component.
/// </summary>
public class ProtectedHealthBar : HealthBar
{
	public static void CreateNewHealthBar(ProtectedObject protectedObject)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("SniperEngine/Prefabs/ProtectedHealthBar"));
		go.GetComponent<ProtectedHealthBar>().SetUnit(protectedObject);
	}
}
