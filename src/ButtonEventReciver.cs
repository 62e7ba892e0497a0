/*
 * Turns per-frame hit reports from ButtonManager into click, hold, end and release events. During
 * the manager's raycasts, the three Button methods only record flags; ButtonReleased is the
 * exception and raises EOnRelease at once. MYUpdate then compares this frame with the last one: a
 * new press raises EOnClick, a continued press raises EOnStill, and a lost press raises
 * EOnClickEnd.
 */
using UnityEngine;

public class ButtonEventReciver : MonoBehaviour
{
	public event ButtonDelegate EOnClick;
	public event ButtonDelegate EOnStill;
	public event ButtonDelegate EOnClickEnd;
	public event ButtonDelegate EOnRelease;
	
	private bool previousPressed;
	private bool currentPressed;
	
	private Camera CurrentPressedCamera;
	
	public bool dontRequireUniqueName = true;

	public void ButtonPressed(Camera PressedCamera)
	{
		CurrentPressedCamera = PressedCamera;
		currentPressed = true;
	}	
	
	public void ButtonStill(Camera PressedCamera)
	{
		CurrentPressedCamera = PressedCamera;
		// A hold counts only if this button was pressed last frame, so dragging onto it with the
		// mouse already down never starts a click.
		if(previousPressed)
		{
			currentPressed = true;
		}
	}
	
	public void ButtonReleased(Camera PressedCamera)
	{
		// A release over the button clears previousPressed here, before MYUpdate runs. That frame
		// therefore raises EOnRelease and no EOnClickEnd, while sliding off the button gives
		// EOnClickEnd instead.
		if(previousPressed)
		{
			CurrentPressedCamera = PressedCamera;
			if(EOnRelease!=null)EOnRelease(CurrentPressedCamera);
			
			previousPressed = false;
			currentPressed = false;
		}
	}
	
	public virtual void Start() {
		ButtonManager.SubscribeButton(this, !dontRequireUniqueName);
	}
	
	public virtual  void OnDestroy() {
		ButtonManager.UnsubscribeButton(this, !dontRequireUniqueName);
	}
	
	public Vector2 GetSize() {
		 // The object needs a BoxCollider; with any other collider the cast gives null.
		 BoxCollider myCollider = GetComponent<Collider>() as BoxCollider;
		
		return new Vector2(myCollider.size.x * transform.lossyScale.x, myCollider.size.y * transform.lossyScale.y); // If collider of this object is of BoxCollider type
	}
	
	public Vector2 GetSizeWithoutScale() {
		 BoxCollider myCollider = GetComponent<Collider>() as BoxCollider;
		
		return new Vector2(myCollider.size.x, myCollider.size.y); // If collider of this object is of BoxCollider type
	}
	
	public Vector3 GetColliderCenter() {
		return GetComponent<Collider>().bounds.center;
	}
	
	public virtual void MYUpdate()
	{
		if(currentPressed)
		{
			if(!previousPressed)
			{
				if(EOnClick!=null)EOnClick(CurrentPressedCamera);
			}
			else
			{
				if(EOnStill!=null)EOnStill(CurrentPressedCamera);
			}
		}
		else
		{
			if(previousPressed)
			{
				if(EOnClickEnd!=null)EOnClickEnd(CurrentPressedCamera);
			}
		}
		previousPressed = currentPressed;
		currentPressed = false;
	}
}
