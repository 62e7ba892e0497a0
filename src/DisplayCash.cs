/*
 * Mirrors the store's currency count in a sprite-font label, rewriting it on each change event
 * subscribed in Awake and dropped in OnDestroy.
 */
using UnityEngine;

public class DisplayCash : MonoBehaviour {

	public exSpriteFont textCash;
	
	void Awake()
	{
		IAP.StoreManager.Instance.CurrencyCountChanged += HandleCurrencyCountChanged;
	}

	void OnDestroy()
	{
		if (IAP.StoreManager.Instance != null)
			IAP.StoreManager.Instance.CurrencyCountChanged -= HandleCurrencyCountChanged;
	}

	void HandleCurrencyCountChanged (int obj)
	{
		ShowCash();
	}

	void ShowCash()
	{
		this.textCash.text =  IAP.StoreManager.Instance.CurrencyCount.ToString();
	}
}
