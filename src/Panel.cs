/*
 * Registers with PanelManager on Awake. It shows or hides by moving to fixed world positions, then
 * broadcasting ShowPanel or HidePanel to the object and its children.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel : MonoBehaviour
{
	
	enum PanelState {
		showed,
		hidden
	}
	
	private PanelState state = PanelState.hidden;
	
	void Awake() {
		PanelManager.RegisterPanel(this);
	}
	
	void Start () {
		
	}
	
	#region Show
	
	public void Show() {
		StartCoroutine("ShowCoro");
	}
	
	private IEnumerator ShowCoro() {
		state = PanelState.showed;
		switch (gameObject.name) {
		}
		transform.position = new Vector3(-2000, 0, -490);
		// DontRequireReceiver lets objects with no handler ignore the message.
		gameObject.BroadcastMessage("ShowPanel", SendMessageOptions.DontRequireReceiver );
		yield break;
	}
	
	#endregion
	
	//===============================================================================
	
	#region Hide
	
	public void Hide() {
		state = PanelState.hidden;
		transform.position = new Vector3(0, -3000, 0);
		gameObject.BroadcastMessage("HidePanel", SendMessageOptions.DontRequireReceiver );
	}
	
	#endregion
}
