/*
 * Provides static helpers that show, hide or fetch sprite components on a GameObject, and a lazily
 * created singleton. Null objects or transforms are ignored, or they return null.
 */
using UnityEngine;

public class Kit : MonoBehaviour {
	public static Kit ins = null;
	public static Kit Instance {
		get {
			// The first access with no instance creates a GameObject named Kit that carries one.
			if (ins == null) {
				GameObject newObj = new GameObject("Kit");
				newObj.AddComponent(typeof(Kit));
				ins = newObj.GetComponent<Kit>();
			}
			return ins;
		}
	}
	
	public static void ShowExSprite(GameObject obj) {
		if (obj == null) return;
		obj.active = true;
		// An object with a Renderer is expected to also have an exSprite component, which is
		// toggled together with it.
		if (obj.GetComponent<Renderer>() != null) { 
			obj.GetComponent<Renderer>().enabled = true;
			obj.GetComponent<exSprite>().enabled = true; 
		}
	}
	
	public static void ShowExSprite(Transform tran) {
		if (tran != null) {
			ShowExSprite(tran.gameObject);
		}
	}
	
	public static void HideExSprite(GameObject obj) {
		if (obj == null) return;
		obj.active = false;
		if (obj.GetComponent<Renderer>() != null) { 
			obj.GetComponent<Renderer>().enabled = false;
			obj.GetComponent<exSprite>().enabled = false; 
		}
	}
	
	public static void HideExSprite(Transform tran) {
		if (tran != null) {
			HideExSprite(tran.gameObject);
		}
	}
	
	public static exSpriteFont GetExSpriteFont(GameObject obj) {
		if (obj == null) return null;
		return obj.GetComponent<exSpriteFont>();
	}
	
	public static exSprite GetExSprite(GameObject obj) {
		if (obj == null) return null;
		return obj.GetComponent<exSprite>();
	}
}		
