/*
 * Shows a button once PluginManager reports ready, or after a rate-this-app success or fail event,
 * unless the PlayerPrefs key RTASE is 1, in which case the button stays hidden. Readiness is
 * polled every 0.25 s.
 */
using UnityEngine;
using System.Collections;

public class RateButton : MonoBehaviour {

	public GameObject button;

    void Awake()
    {
		// Hidden from the start, so the button appears only after ShowPanel decides.
		button.SetActive(false);
    }

	void Start ()
    {
        PluginManager.RateThisAppSuccessEvent += ShowPanel;
        PluginManager.RateThisAppFailEvent += ShowPanel;

		StartCoroutine("WaitForInitialization");
	}

	void OnDestroy()
	{
		PluginManager.RateThisAppSuccessEvent -= ShowPanel;
		PluginManager.RateThisAppFailEvent -= ShowPanel;
	}

	IEnumerator WaitForInitialization()
    {
        while (!PluginManager.IsPluginManagerReady)
        {
            yield return new WaitForSeconds(0.25f);
        }

		ShowPanel();
	}

	void ShowPanel ()
    {
        if (PlayerPrefs.GetInt("RTASE", 0) == 1)
        {
			if (button != null)
				button.SetActive(false);
        }
        else
        {
			if (button != null)
				button.SetActive(true);
        }
	}
}
