using UnityEngine;
using IAP;

/// <summary>
/// Button that would buy itemID (a coin pack) for real money. There is no billing service, so the
/// request is answered unpaid: nothing is granted and no purchase event is raised.
/// </summary>
public class IAPCondition : ButtonCommand
{
	public IAPItemID itemID;

	protected override void HandlePressed(Button button)
	{
		Debug.Log("[IAPCondition] " + itemID + " not bought: no billing service");
		base.HandlePressed(button);
	}
}
