/*
 * Lets the player step the aiming sensitivity stored in Conf between 0 and 1 with two buttons, and
 * shows the level as a row of lit indicators. ShowPanel loads the stored value and sets the step
 * size. Each press moves the value one step, clamps it, writes it back and redraws.
 */
using UnityEngine;

public class AimingSensitive : MonoBehaviour
{
    public Button left;
    public Button right;
    public GameObject[] listIndicators;
    private float value;
    private float delta;

    // Use this for initialization
    public void Awake()
    {
        // Both handlers do the same thing in opposite directions: step, clamp to 0..1, store in
        // Conf.AimingSensitive, redraw.
        left.ButtonUp += (Button obj) =>
        {
            value -= delta;
            value = Mathf.Clamp(value, 0, 1);
            Conf.AimingSensitive = value;
            ShowIndicators();
            Debug.Log(value);
        };


        right.ButtonUp += (Button obj) =>
        {
            value += delta;
            value = Mathf.Clamp(value, 0, 1);
            Conf.AimingSensitive = value;
            ShowIndicators();
            Debug.Log(value);
        };
    }

    private void ShowPanel()
    {
        value = Conf.AimingSensitive;
        Debug.Log(value);
        value = Mathf.Clamp(value, 0, 1);
        // There is one step per indicator, so 5 indicators give 0.2. Delta is 0 until this runs,
        // so presses before the panel is first shown leave the value unchanged.
        delta = (1.0f / listIndicators.Length);
        ShowIndicators();
    }

    private void ShowIndicators()
    {
        for (int i = 0; i < listIndicators.Length; i++)
        {
            listIndicators[i].SetActive(false);
        }

        for (int i = 0; i < listIndicators.Length; i++)
        {
            // Indicator i lights when (i+1)/count <= value. With 5 indicators and a value of 0.6,
            // indicators 0 to 2 light and 3 and 4 stay off.
            if (((i) * 1.0f / listIndicators.Length) + delta <= value)
            {
                listIndicators[i].SetActive(true);
                continue;
            }
        }
    }
}
