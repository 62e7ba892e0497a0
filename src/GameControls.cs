/*
 * Two buttons choose left-handed or right-handed controls, stored in Conf.Control. An indicator
 * marks the current choice whenever the panel is shown or the choice changes.
 */
using UnityEngine;

public class GameControls : MonoBehaviour
{
    public Button leftControl;
    public Button rightControl;
    public GameObject leftIndicator;
    public GameObject rightIndicator;

    // Use this for initialization
    void Awake ()
	{
        leftControl.ButtonUp += (Button obj) =>
        {
            Conf.Control = GameControlsEnum.LeftHand;
            ShowIndicator();
        };


        rightControl.ButtonUp += (Button obj) =>
        {
            Conf.Control = GameControlsEnum.RightHand;
            ShowIndicator();
        };
    }
	
    private void ShowPanel()
    {
        ShowIndicator();
    }

    private void ShowIndicator()
    {
        // Any value other than LeftHand shows the right indicator, so exactly one of the two is
        // active afterwards.
        if (Conf.Control == GameControlsEnum.LeftHand)
        {
            leftIndicator.gameObject.SetActive(true);
            rightIndicator.gameObject.SetActive(false);
        }
        else
        {
            leftIndicator.gameObject.SetActive(false);
            rightIndicator.gameObject.SetActive(true);
        }
    }
}
