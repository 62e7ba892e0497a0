using UnityEngine;


public class InputController : MonoBehaviour
{   
    public static InputData inputData;

    ////////SCREEN TOUCH INPUT///////////
    Vector3 previousMousePosition = Vector3.zero;
    Rect zoomInPosition;
    Rect zoomOutPosition;
    Rect firePosition;
    Rect switchWeaponPosition;
    int moveFingerID = -1;

    ////////BUTTONS INPUT DATA///////////
    public InputData inputButtonsData;

#region UNITY_CYCLE
    void Awake()
    {

        inputData = new InputData();

        firePosition = new Rect(Screen.width * 0.9f, Screen.height * 0.85f, Screen.width * 0.1f, Screen.height * 0.15f);
        zoomInPosition = new Rect(Screen.width * 0.9f, Screen.height * 0.70f, Screen.width * 0.1f, Screen.height * 0.15f);
        zoomOutPosition = new Rect(Screen.width * 0.9f, Screen.height * 0.55f, Screen.width * 0.1f, Screen.height * 0.15f);
        switchWeaponPosition = new Rect(Screen.width * 0.9f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.15f);
    }

	void Start ()
    {
        inputButtonsData = new InputData();

        previousMousePosition = Input.mousePosition;

        QGUIManager.E_ButtonPressed += new QGUIManager.ButtonPressed(ButtonPressed);

        QGUIManager.E_ButtonHold += new QGUIManager.ButtonPressed(ButtonHold);
	}

    public void ButtonHold(QButton button)
    {
        switch (button.name)
        {
            case "FireButton": inputButtonsData.fireHold = true; break;
        }
    }

    public void ButtonPressed(QButton button)
    {
        switch (button.name)
        {
            case "AimButton": inputButtonsData.zoomToogle = true; break;
            case "ReloadButton": inputButtonsData.reload = true; break;
            case "PauseButton": break;
            case "FireButton": inputButtonsData.fireStart = true; inputButtonsData.fireHold = true; break;
            case "SwapButton": inputButtonsData.switchWeapon = true; break;
        }

         
    }
	
	void Update ()
    {
        PointToGo.CheckInput();
#if UNITY_ANDROID || UNITY_IPHONE

        InputData newInputData = new InputData();

        foreach (Touch touch in Input.touches)
        {

            if (touch.fingerId == moveFingerID)
            {
                newInputData.screenMoveVector = touch.position - (Vector2)previousMousePosition;
                previousMousePosition = touch.position;



                if (touch.phase == TouchPhase.Ended)
                {
                    newInputData.screenMoveVector = Vector2.zero;
                    moveFingerID = -1;
                }
            }

        }

        ////If first touch begins in game area, assign it to look around drag
        if (moveFingerID == -1)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    if(touch.position.x < Screen.width * 0.9f)
                    {
                        moveFingerID = touch.fingerId;
                        previousMousePosition = touch.position;
                        break;
                    }
                    
                }
            }
        }
#else
        InputData newInputData = new InputData();
        SetScreenMoveForMouse(newInputData);        
#endif

        newInputData.fireHold = inputButtonsData.fireHold || newInputData.fireHold;
        newInputData.fireStart = inputButtonsData.fireStart || newInputData.fireStart;
        newInputData.zoomIn = inputButtonsData.zoomIn || newInputData.zoomIn;
        newInputData.zoomOut = inputButtonsData.zoomOut || newInputData.zoomOut;
        newInputData.reload = inputButtonsData.reload || newInputData.reload;
        newInputData.zoomToogle = inputButtonsData.zoomToogle || newInputData.zoomToogle;
        newInputData.switchWeapon = inputButtonsData.switchWeapon || newInputData.switchWeapon;
        newInputData.setZoomLevel1 = inputButtonsData.setZoomLevel1 || newInputData.setZoomLevel1;
        newInputData.setZoomLevel2 = inputButtonsData.setZoomLevel2 || newInputData.setZoomLevel2;
        newInputData.setZoomLevel3 = inputButtonsData.setZoomLevel3 || newInputData.setZoomLevel3;

        
        inputButtonsData = new InputData();
        
        inputData = newInputData;
	}
#endregion
	

#region PRIVATE

    void SetScreenMoveForMouse(InputData newInputData)
    {
        if (Input.GetMouseButtonDown(0))
        {
            previousMousePosition = Input.mousePosition;
        }

        newInputData.screenMoveVector = Input.mousePosition - previousMousePosition;
        previousMousePosition = Input.mousePosition;
    }

#endregion



}


public class InputData
{
    //1x press - true for single frame
    public bool fireStart = false;
    //true while holding fire button
    public bool fireHold = false;

    public bool zoomIn = false;

    public bool zoomOut = false;
    //toggled when pressed
    public bool zoomToogle = false;

    public bool switchWeapon = false;

    public bool reload = false;

    public bool setZoomLevel1;
    public bool setZoomLevel2;
    public bool setZoomLevel3;

    public Vector2 screenMoveVector = Vector2.zero;
}
