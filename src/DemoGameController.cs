using UnityEngine;

/// <summary>
/// Empty hooks kept so UI events have a target.
/// </summary>
public class DemoGameController : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
		
	}

    #region Game Controlled By UI
    public void GameEnd()
    {
    }

    public void LoadMenu()
    {
    }
    #endregion
	
	// Update is called once per frame
	void Update () 
	{
	}
}
