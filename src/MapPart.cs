/*
 * Handles one region of the map, which Map fades, scales and restores. Start records the local
 * position so that SetInitState can undo the z shift that Map applies when zooming. SetInitState
 * scales the part to 0.2 and fades it to half alpha. ShowMapPart waits a frame, then scales to
 * 0.35 at full alpha, while HideMapPart waits and then fades to fully transparent. Each step runs
 * as its own coroutines on this component.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using AnimationContainers;




public class MapPart : MonoBehaviour
{
	public Locations location;
	public Vector3 position;
	
	public void Start()
	{
		// Captured in Start, so it is the layout position only if nothing has moved the part
		// before its first frame.
		position = transform.localPosition;
	}
	
	public void SetInitState()
	{
		transform.localPosition = position;
		// The scale takes 0.1 and the fade 0.3; the fade starts from the sprite's current colour,
		// so a half-finished fade continues from where it is.
		StartCoroutine(AnimationContainers.Animator.ScaleToRealTime(transform, new Vector3(0.2f, 0.2f, 0.2f), 0.1f));
		StartCoroutine(AnimationContainers.Animator.LerpExSpriteColorRealTime(Kit.GetExSprite(gameObject), 
			               Kit.GetExSprite(gameObject).color, new Color(1.0f, 1.0f, 1.0f , 0.5f), 0.3f));
	}
	
	public void ShowMapPart(float animTime)
	{
		// animTime sets only the scale duration; the colour fade always takes 0.3.
		StartCoroutine(ShowMapPartCoro(animTime));
	}

	public void HideMapPart(float animTime, float delay)
	{
		StartCoroutine(HideMapPartCoro(animTime, delay));
	}

	private IEnumerator HideMapPartCoro(float animTime, float delay)
	{
		// A zero delay still waits until the end of the frame, so the fade never starts within the
		// calling frame.
		if (delay == 0f)
		{
			yield return new WaitForEndOfFrame();
		}
		else
		{
			yield return StartCoroutine (ParkingGame.Util.WaitForSecondsRealTime(delay));
		}
		StartCoroutine(AnimationContainers.Animator.LerpExSpriteColorRealTime(
			Kit.GetExSprite(gameObject), Kit.GetExSprite(gameObject).color, 
			new Color(1.0f, 1.0f, 1.0f , 0f), 0.3f));
	}

	private IEnumerator ShowMapPartCoro(float animTime)
	{
		yield return new WaitForEndOfFrame();
		StartCoroutine(AnimationContainers.Animator.ScaleToRealTime(transform, new Vector3(0.35f, 0.35f, 0.35f), animTime));
		StartCoroutine(AnimationContainers.Animator.LerpExSpriteColorRealTime(Kit.GetExSprite(gameObject), 
			               Kit.GetExSprite(gameObject).color, new Color(1.0f, 1.0f, 1.0f , 1f), 0.3f));
	}
}
