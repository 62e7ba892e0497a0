/*
 * Drives mouse input for every registered button once per frame. Update picks press, still or
 * release by comparing the mouse button with last frame. It casts a ray through each input camera
 * and hands each hit button a flag call through SendEvents. Afterwards it runs every button's
 * MYUpdate so those flags become events. The static instace, button collections and
 * timeSinceLastUpdate are shared with the buttons, which use them to block input and animate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ButtonManager : MonoBehaviour
{
	/// <summary>
	/// Buttons with unique names are keyed by GameObject name; the rest go into
	/// UnregisteredButtons. Both collections are static.
	/// </summary>
	public static Dictionary<string, ButtonEventReciver> Buttons;
	public static List<ButtonEventReciver> UnregisteredButtons;
	public static ButtonManager instace = null;
	
	public List<Camera> InputCameras;
	
	public static event ButtonPressedDelegate EButtonPressed;
	
	private bool blockInput = false;
	/// <summary>
	/// A handler can set this during SendEvents to stop delivery to the remaining hits of the
	/// current ray. FireRaycast clears it for each camera.
	/// </summary>
	private bool blockRestOfButtons = false;
	
	/// <summary>
	/// Holds last frame's mouse-button state and is updated even while input is blocked.
	/// </summary>
	bool previousPressed;
	
	RaycastEventType eventToSend;
	
	Camera currentCamera;
	
	public static float previousUpdateFixedTime;
	public static float timeSinceLastUpdate;
	
	private enum RaycastEventType
	{
		press, still, release
	}
	
	public enum ReadType
	{
		OnlyFirstHit, AllHitedObjects
	}
	
	public ReadType readType = ReadType.AllHitedObjects;
	
	public List<ButtonEventReciver> AllHittedObjects;
	
	void Awake()
	{
		instace = this;
		
		if(InputCameras == null)
		{
			InputCameras = new List<Camera>();
		}
		
		if(InputCameras.Count==0)
		{
			Debug.LogWarning("There is no cameras connected to InputCamers");
		}
		previousUpdateFixedTime = Time.realtimeSinceStartup;
		
		
		if(Buttons==null)
		{
			Buttons = new Dictionary<string, ButtonEventReciver>();
		}
		
		AllHittedObjects = new List<ButtonEventReciver>();
	}
	
	void Start() {
		MenuManager.Instance.MenuOpen += (menu) => 
		{
			// Input is blocked while a menu whose GameObject is named Wall is open.
			if (menu.gameObject.name == "Wall") instace.BlockInput();
		};
		MenuManager.Instance.MenuClosed += (menu) => 
		{
			if (menu.gameObject.name == "Wall") instace.BlockInputEnd();
		};
	}
	
	public void ButtonPressed(string buttonName, Clicker button, Camera camera)
	{
		if(EButtonPressed!=null)EButtonPressed(buttonName, button, camera);
		switch(buttonName)
		{
		
		case "":
		break;
		}
	}
	
	
	public Vector2 GetCameraSize() {
		// orthographicSize is half the visible height. At 1920x1080 with size 5, this returns
		// about (17.78, 10).
		return new Vector2((float)Screen.width/Screen.height*InputCameras[0].orthographicSize*2f, InputCameras[0].orthographicSize*2f);
	}
	
	public void BlockRestOfButtons() {
		blockRestOfButtons = true;
	}
	
	public void BlockInput() {
		blockInput = true;
	}
	public void BlockInputEnd() {
		blockInput = false;
	}
	
	public static void SubscribeButton(ButtonEventReciver button, bool Registered) {
		if (!Registered) {
			if (UnregisteredButtons == null) UnregisteredButtons = new List<ButtonEventReciver>();
			UnregisteredButtons.Add(button);
		} else {
			if(Buttons==null) Buttons = new Dictionary<string, ButtonEventReciver>();
			// A duplicate name is logged, and then Dictionary.Add throws.
			if(Buttons.ContainsKey(button.name)) Debug.LogError("Button with name: "+button.name+" allready exist");
			Buttons.Add(button.name, button);
		}
	}
	
	public static void UnsubscribeButton(ButtonEventReciver button, bool Registered) {
		if (!Registered) {
			if (UnregisteredButtons == null) UnregisteredButtons = new List<ButtonEventReciver>();
			UnregisteredButtons.Remove(button);
		} else {
			Buttons.Remove(button.name);
		}
	}
	
	void Update()
	{
		// While touches are blocked, the whole frame is skipped, including time tracking and
		// MYUpdate.
		if (DragObserver.BlockTouches) {
			return;
		}
		
		TimeSetup();
		
		if(!blockInput)
		{
			if(previousPressed)
			{
				if(Input.GetMouseButton(0))
				{
					eventToSend = RaycastEventType.still;
					// Drops at most one destroyed camera per frame; the break stops enumeration
					// before the changed list is read again.
					foreach(Camera _camera in InputCameras) {
						if (_camera == null) {
							InputCameras.Remove(_camera);
							break;
						}
					}
					foreach(Camera _camera in InputCameras)
					{
						currentCamera = _camera;
						FireRaycast(_camera, Input.mousePosition, RaycastEventType.still);
					}
				}
				else
				{
					eventToSend = RaycastEventType.release;
					foreach(Camera _camera in InputCameras) {
						if (_camera == null) {
							InputCameras.Remove(_camera);
							break;
						}
					}
					foreach(Camera _camera in InputCameras)
					{
						currentCamera = _camera;
						FireRaycast(_camera, Input.mousePosition, RaycastEventType.release);
					}
				}
				
			}
			else
			{
				if(Input.GetMouseButton(0))
				{
					eventToSend = RaycastEventType.press;
					
					foreach(Camera _camera in InputCameras) {
						if (_camera == null) {
							InputCameras.Remove(_camera);
							break;
						}
					}
					
					foreach(Camera _camera in InputCameras)
					{
						currentCamera = _camera;
						FireRaycast(_camera, Input.mousePosition, RaycastEventType.press);
					}
				}
			}
		}
		
		if(Input.GetMouseButton(0))
		{
			previousPressed = true;
		}
		else
		{
			previousPressed = false;
		}
		
		// MYUpdate runs after all raycasts so it sees this frame's flags. While input is blocked
		// no flags are set, so held buttons get EOnClickEnd.
		foreach(KeyValuePair<string, ButtonEventReciver> _but in Buttons)
		{
			_but.Value.MYUpdate();
		}
		
		if (UnregisteredButtons == null) UnregisteredButtons = new List<ButtonEventReciver>();
		foreach(ButtonEventReciver _but in UnregisteredButtons)
		{
			_but.MYUpdate();
		}
	}
	
	public void TimeSetup()
	{
		// Uses real time, unaffected by timeScale. If the last value was 10.00 and now is 10.02,
		// the result is 0.02.
		timeSinceLastUpdate = Time.realtimeSinceStartup-previousUpdateFixedTime;
	    previousUpdateFixedTime = Time.realtimeSinceStartup;
	}
	
	void FireRaycast(Camera camera, Vector3 mousePosition, RaycastEventType eventType)
	{
		blockRestOfButtons = false;
		
		AllHittedObjects.Clear();
		
		Vector3 origin;
		
		if(camera.orthographic){
		 // The screen point is placed 1 unit in front of the camera, and the ray runs along the
		 // camera's forward axis.
		 origin = camera.ScreenToWorldPoint(mousePosition + new Vector3(0, 0, 1));
		}else
		{
			origin = camera.transform.position;
		}
		
		Vector3 direction;
		if(camera.orthographic){
			direction = camera.transform.forward;
		}else
		{
			direction = origin - camera.ScreenToWorldPoint(mousePosition-Vector3.forward);
		}
		
		Ray ray = new Ray(origin, direction);
		RaycastHit[] hits = Physics.RaycastAll(ray);
		
		for(int i = hits.Length - 1; i>=0 ; i--)
		{
			ButtonEventReciver ButtonToExecute = hits[i].transform.GetComponent<ButtonEventReciver>();
			
			if(ButtonToExecute != null)
			{
				AllHittedObjects.Add(ButtonToExecute);
			}
		}
		
		AllHittedObjects.Sort(new ButtonComparer());
		
		switch(readType)
		{
			case ReadType.OnlyFirstHit: 
				if(AllHittedObjects.Count>0)
				{
					SendEvents(AllHittedObjects[0]);
				}
			break;
			case ReadType.AllHitedObjects:
					foreach(ButtonEventReciver _hit in AllHittedObjects)
					{
						// Inside this loop only ButtonReleased raises an event synchronously, so
						// BlockRestOfButtons takes effect here when an EOnRelease handler calls
						// it.
						if(blockRestOfButtons)
						{
							break;
						}
						SendEvents(_hit);
					}
			break;
		}
	}
	
	public class ButtonComparer : IComparer<ButtonEventReciver> {
		
		public int Compare(ButtonEventReciver A, ButtonEventReciver B){
			
			
			
			// Depth is measured from the first input camera, whichever camera cast the ray. With
			// the camera at z=-10 and buttons at z=-5 and z=0, the values are -5 and -10, so the
			// z=-5 button sorts first.
			float cameraZ = ButtonManager.instace.InputCameras[0].transform.position.z;
			
			float ZA = A.GetColliderCenter().z;
			float ZB = B.GetColliderCenter().z;
			
			
			
			if(cameraZ - ZA > cameraZ-ZB)
			{
				return -1;
			}
			else if(cameraZ - ZA < cameraZ-ZB)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
		
	}

	public void SendEvents (ButtonEventReciver button) {
		// Reads eventToSend and currentCamera, which Update set, instead of taking them as
		// arguments.
		switch(eventToSend)
		{
		case RaycastEventType.press: ButtonPressed(button, currentCamera);break;
		case RaycastEventType.release: ButtonReleased (button, currentCamera);break;
		case RaycastEventType.still: ButtonStill (button, currentCamera);break;
		}
	}
	
	void ButtonPressed(ButtonEventReciver button, Camera myCamera)
	{
		// Press and hold are forwarded only while the mouse button is still down.
		if(Input.GetMouseButton(0))
		{
			button.ButtonPressed(myCamera);
		}
	}
	
	void ButtonReleased(ButtonEventReciver button, Camera myCamera)
	{
		button.ButtonReleased(myCamera);
	}
	
	void ButtonStill(ButtonEventReciver button, Camera myCamera)
	{
		if(Input.GetMouseButton(0))
		{
			button.ButtonStill(myCamera);
		}
	}
}
