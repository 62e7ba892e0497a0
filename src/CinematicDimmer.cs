/*
 * Drives the Cinematic layer of the DimmManager singleton: each call sets that layer's animation
 * time, then enables or disables it, with 0.3 as the default time.
 */
using UnityEngine;

public class CinematicDimmer : MonoBehaviour {

	public void StartDimmEnabled () {
		// Only this method checks that the singleton exists; it sets zero animation time before
		// enabling at once.
		if (DimmManager.Instance != null) {

			DimmManager.Instance.dimmers[(int) DimmLayer.Cinematic].dimmer.animationTime = 0f;
			DimmManager.Instance.EnableDimmNow(DimmLayer.Cinematic);
		}

	}

	public void EnableDimmDefault () {
        EnableDimm(0.3f);
	} 

    public void EnableDimm(float animT)
    {
        DimmManager.Instance.dimmers[(int)DimmLayer.Cinematic].dimmer.animationTime = animT;
        DimmManager.Instance.EnableDimm(DimmLayer.Cinematic);

    }

    public void DisableDimmDefault()
    {
        DisableDimm(0.3f);
    }

	public void DisableDimm (float animT = 0.3f) {
		DimmManager.Instance.dimmers[(int) DimmLayer.Cinematic].dimmer.animationTime = animT;
		DimmManager.Instance.DisableDimm(DimmLayer.Cinematic);
	}
}
