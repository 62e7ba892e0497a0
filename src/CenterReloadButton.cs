/*
 * Singleton button that pulses between its scale and 1.5x, half a second each way, from Awake;
 * Show and Hide switch its renderer and 2D collider together.
 */
using UnityEngine;

public class CenterReloadButton : MonoBehaviour
{
		public static CenterReloadButton instance;
		public void Show()
		{
		 	GetComponent<Renderer>().enabled = true;
				GetComponent<Collider2D>().enabled = true;

		}

		public void Hide()
		{
				GetComponent<Collider2D>().enabled = false;
				GetComponent<Renderer>().enabled  = false;
		}

		void Awake()
		{
				instance = this;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1.5f, 1.5f, 1.5f), "time", 0.5f, "looptype", iTween.LoopType.pingPong));
		}
}
