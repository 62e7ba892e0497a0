/*
 * Gathers every Info under infoParent once in Awake, then makes visible only the panels whose
 * value matches the requested one and hides the rest.
 */
using ParkingGame;
using UnityEngine;

public class InformationCont : MonoBehaviour
{
	public Transform infoParent;

	private System.Collections.Generic.List<Info> listInformations;

	#region Informators
	
	void Awake()
	{
		listInformations = new System.Collections.Generic.List<Info>();
		
		// GetComponentsInChildren skips inactive children by default, so panels that are inactive
		// at Awake are never added and ShowInformations never toggles them.
		listInformations.AddRange(infoParent.GetComponentsInChildren<Info>());
	}
	#endregion
	
	
	
	#region Information Updating Logic
	public void ShowInformations(InfoEnum infoEnum)
	{
		foreach (Info info in listInformations)
		{
			if (info.info == infoEnum)
			{
				info.gameObject.SetActive(true);
			}
			else
			{
				info.gameObject.SetActive(false);
			}
		}
	}
	#endregion
}
