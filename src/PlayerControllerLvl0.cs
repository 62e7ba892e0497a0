/*
 * Replaces TakeDamage for a mode that drains one separate 0–100 pool, clamped, and shows the
 * losing end screen when it reaches 0. It has no pause check, defences, sounds or PlayerDied
 * event.
 */
using UnityEngine;

public class PlayerControllerLvl0 : PlayerController
{
	public float maxhealthDeerBlind = 100f;

	public float healthDeerBlind = 100f;

	public HPBarDeerBlind healthDeerBlindText;

	public override void TakeDamage(float amount)
	{
		if (!GODMODE)
		{
			GameStatsGatherer.instance.TakeDamage(amount);
			healthDeerBlind = Mathf.Clamp(healthDeerBlind - amount, 0f, 100f);
			healthDeerBlindText.SetValue(healthDeerBlind / maxhealthDeerBlind);
			if (healthDeerBlind <= 0f)
			{
				SniperEngineGUI.instance.ShowEndGameScreen(false);
			}
		}
	}
}
