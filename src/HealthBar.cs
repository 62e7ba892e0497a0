/*
 * World-space health bar that follows a unit and scales its fill to the unit's health fraction.
 * When hideOnFullHealth is set, it shows only for two seconds after health changes, and never at
 * full or zero health.
 */
using UnityEngine;
public class HealthBar : MonoBehaviour
{
	public Renderer[] renderers;
	private float value = 1;
	public bool hideOnFullHealth = true;
	private bool showing = true;
	private float timeShowingStarted;
	private float timeToShow = 2;
	public UnitBase myUnit;
	public GameObject heathBarDisplay;
	public float maxScale;
	private Vector3 healthBarHeight;
	
	/// <summary>
	/// Spawns the prefab from Resources and binds it to the unit; no reference is returned, since
	/// the bar follows the unit on its own in Update.
	/// </summary>
	public static void CreateNewHealthBar(UnitBase unit)
	{
		GameObject go = (GameObject) Instantiate(Resources.Load("SniperEngine/Prefabs/HealthBar"));
		var healthBar = go.GetComponent<HealthBar>();
		healthBar.SetUnit(unit);
	}
	
	public float Value 
	{
		get {
			return value;
		}
		set {
			// Clamps to 0..1 (e.g. 1.3 becomes 1), then refreshes the fill and visibility.
			this.value = Mathf.Clamp(value,0,1);
			SetValueDisplay();	
		}
	}

	void Start () {
		healthBarHeight = new Vector3();
		SetValueDisplay();
	}

	public void SetHealthBarHeight(Vector3 height)
	{
		healthBarHeight = height;
	}

	public void SetUnit(UnitBase unit)
	{
		myUnit = unit;
		healthBarHeight = new Vector3(0,myUnit.agent.height,0);
	}
	
	void SetValueDisplay () {
		// Fill width is maxScale times the fraction, so maxScale 2 at 0.25 health gives an x scale
		// of 0.5.
		heathBarDisplay.transform.localScale = new Vector3(maxScale * Mathf.Clamp(value,0,1),1,1);
		if(hideOnFullHealth)
		{
			if(value >= 1 || value <=0 || !showing)
			{
				for (int i = 0; i < renderers.Length; i++) {
					renderers[i].enabled = false;
				}
			}
			else
			{
				for (int i = 0; i < renderers.Length; i++) {
					renderers[i].enabled = true;
				}
			}
		}
		else
		{
			for (int i = 0; i < renderers.Length; i++) {
				renderers[i].enabled = true;
			}		
		}
	}
	
	void Update () 
	{
		if(myUnit != null)
		{
			if(myUnit.GetHealthPercent() != Value)
			{
				Value = myUnit.GetHealthPercent();
				showing = true;
				timeShowingStarted = Time.time;
				SetValueDisplay();
			}

			transform.position = myUnit.transform.position + Vector3.up * myUnit.agent.height * myUnit.transform.localScale.y;

			Vector3 barPos = new Vector3(transform.position.x,0,transform.position.z);
			Vector3 cameraPos = new Vector3(CameraLook.instance.camera.transform.position.x,0,CameraLook.instance.camera.transform.position.z);
			transform.rotation = Quaternion.LookRotation(barPos-cameraPos);

			// E.g. a change at time 10 keeps the bar up until the first frame after time 12, then
			// hides it.
			if(showing && Time.time > timeShowingStarted + timeToShow)
			{
				showing = false;
                SetValueDisplay();
			}
		}
	}
	
}
