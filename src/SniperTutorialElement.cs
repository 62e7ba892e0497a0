/*
 * Holds tutorial references and deactivates its own GameObject on Start when disable is set.
 */
using UnityEngine;

public class SniperTutorialElement : MonoBehaviour {

    public TutorialElement tutorialElement;

    public GameObject animations;

    public GameObject animationHand;

	/// <summary>
	/// Start reads this once, so setting it later does not hide the object.
	/// </summary>
	public bool disable = false;

	void Start () {
        if (disable)
        {
            gameObject.SetActive(false);
        }
	}
}
