using UnityEngine;


/// <summary>
/// Button that highlights and shows an optional press-down child while held, and on release plays a
/// shrink-then-grow animation before raising its press.
/// </summary>
public class Clicker : ButtonEventReciver
{
	public event ButtonPressedDelegate EOnPress;
	
	private enum ButtonAnimState
	{
		none = 0,

		shrink,
		enlarge
	}

	private enum ButtonHighlightState
	{
		none = 0,

		highlighted
	}

	private ButtonHighlightState highlightState;
	private ButtonHighlightState HighlightState
	{
		get { return highlightState; }
		set
		{
			highlightState = value;
			switch (value)
			{
				case ButtonHighlightState.none:
					HighlightOff(transform);
					break;
				case ButtonHighlightState.highlighted:
					HighlightOn(transform);
					break;
			}
		}
	}


	public bool animate = true;
	public bool highLight = true;
	private bool DoIBlockInput = false;
	private ButtonAnimState buttonState;
	private bool pressed = false;

	private Vector3 baseLocalScale;
	public GameObject buttonPressDown;
	private Camera MyPressedCamera;

	private void HighlightOn(Transform trans)
	{
		// Start sets highLight to false, so highlighting never runs after Start unless it is set
		// again.
		if (!highLight) return;

		if (trans.GetComponent<Renderer>() != null)
			trans.GetComponent<Renderer>().material.color = new Color(0.9f, 0.9f, 0.9f, 1f);

		for (int i = 0; i < trans.childCount; i++)
			HighlightOn(trans.GetChild(i));
	}

	private void HighlightOff(Transform trans)
	{
		if (!highLight) return;

		if (trans.GetComponent<Renderer>() != null)
			trans.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, 1f);

		for (int i = 0; i < trans.childCount; i++)
			HighlightOff(trans.GetChild(i));
	}

	public override void Start()
	{
		// Base scale is captured before anything animates; the animation snaps back to it.
		baseLocalScale = transform.localScale;

		base.Start();

		EOnClick += Click;
		EOnClickEnd += ClickEnd;
		EOnRelease += Release;

		highLight = false;

		EOnPress += EndPress;

		// A child named "BUTTONPRESS" is used as the press-down image when none is assigned.
		if (buttonPressDown == null && transform.FindChild("BUTTONPRESS") != null)
		{
			buttonPressDown = transform.FindChild("BUTTONPRESS").gameObject;
		}

		// Hidden after a short delay rather than at once.
		Invoke("HideImpress", 0.05f);
	}

	public override void OnDestroy()
	{
		Debug.Log((transform.parent != null ? transform.parent.gameObject.name + " " : "") + gameObject.name);
		// A button destroyed mid-animation must release the input block it took, or all input
		// stays blocked.
		if (DoIBlockInput) ButtonManager.instace.BlockInputEnd();
		base.OnDestroy();

		EOnClick -= Click;
		EOnClickEnd -= ClickEnd;
		EOnRelease -= Release;
	}

	//HideImpress - (вызывается в Start) Если есть buttonPressDown, то деактивируем - он невидимый.
	void HideImpress()
	{
		if (buttonPressDown != null)
		{
			buttonPressDown.SetActiveRecursively(false);
		}
	}

	//Click - Флаг pressed ставим в true. HighlightState = ButtonHighlightState.highlighted. Активируем buttonPressDown
	public void Click(Camera PressedCamera)
	{
		pressed = true;
		MyPressedCamera = PressedCamera;
		HighlightState = ButtonHighlightState.highlighted;

		if (buttonPressDown != null)
		{
			buttonPressDown.SetActiveRecursively(true);
		}
	}

	//ClickEnd - Флаг pressed ставим в false. HighlightState = ButtonHighlightState.none. Вызиваем методом HideImpress
	public void ClickEnd(Camera PressedCamera)
	{
		pressed = false;
		HighlightState = ButtonHighlightState.none;
		HideImpress();
	}

	//EndPress - Вызываем методом HideImpress
	public void EndPress(string buttonName, Clicker button, Camera camera)
	{
		Debug.Log("[EndPress]: " + gameObject.name);
		HideImpress();
	}

	//Release - Устанавливаем флагу HighlightState значение в ButtonHighlightState.none. И если pressed - true, то
	// .... Если animate - true
	// ........Устанавливаем buttonState в ButtonAnimState.shrink и 
	// .........сообщаем менеджеру ButtonManager, логическая переменная DoIBlockInput устанавливается в true.
	// ........Если animate :== false,то
	// .........кидаем EOnPress и Сообщаем менеджеру ButtonManager
	// Флаг pressed - false
	public void Release(Camera PressedCamera)
	{
		HighlightState = ButtonHighlightState.none;

		if (pressed)
		{
			if (animate)
			{
				buttonState = ButtonAnimState.shrink;
				// Input stays blocked until the enlarge phase ends, so no other button takes taps
				// during the animation.
				ButtonManager.instace.BlockInput();
				DoIBlockInput = true;
			}
			else
			{
				if (EOnPress != null)
				{
					// The press is raised with the camera that pressed the button (kept by Click).
					EOnPress(gameObject.name, this, MyPressedCamera);
				}

				ButtonManager.instace.ButtonPressed(gameObject.name, this, MyPressedCamera);
			}
		}

		pressed = false;
	}

	public override void MYUpdate()
	{
		base.MYUpdate(); //Это кусок кода, который делает ретранслирует события. Проверка получ. нажатия от менеджера + проверка если объект нажат и тд

		switch (buttonState) //атрибуты сверху объявлены FOREACH ЭНУМ - тоесть все состояния. и сравниваются с локальным состоянием
		{
			case ButtonAnimState.shrink:
				// Shrinks by 6 times the frame delta each frame until 70% of base, then jumps to
				// 90% and grows back.
				transform.localScale = transform.localScale - transform.localScale * 6 * ButtonManager.timeSinceLastUpdate;

				if (transform.localScale.x <= 0.7f * baseLocalScale.x)
				{
					transform.localScale = baseLocalScale * 0.9f;
					buttonState = ButtonAnimState.enlarge;
				}
				break;
			case ButtonAnimState.enlarge:
				transform.localScale = transform.localScale + transform.localScale * 6 * ButtonManager.timeSinceLastUpdate;

				// On reaching base scale the block is lifted and only then the press is raised.
				if (transform.localScale.x >= 1f * baseLocalScale.x)
				{
					transform.localScale = baseLocalScale;
					buttonState = ButtonAnimState.none;
					ButtonManager.instace.BlockInputEnd();
					DoIBlockInput = false;

					if (EOnPress != null)
					{
						EOnPress(gameObject.name, this, MyPressedCamera);
					}

					ButtonManager.instace.ButtonPressed(gameObject.name, this, MyPressedCamera);
				}
				break;
		}
	}
}
