/*
 * Lets the player adjust the music volume held by AudioManager between 0 and 1 in equal steps, one
 * per indicator. ShowPanel reads the current volume and derives the step. Each button press moves
 * one step, clamps, writes the volume back and relights the indicators.
 */
using UnityEngine;

public class MusicVolume : MonoBehaviour
{
    public Button left;
    public Button right;
    public GameObject[] listIndicators;
    private float value;
    private float delta;

    // Use this for initialization
    public void Awake()
    {
        // Left lowers and right raises the volume by one step. Clamping keeps it inside 0..1, so
        // extra presses at either end change nothing.
        left.ButtonUp += (Button obj) =>
        {
            value -= delta;
            value = Mathf.Clamp(value, 0, 1);
            AudioManager.Instance.MusicVolume = value;
            ShowIndicators();
            Debug.Log(value);
        };


        right.ButtonUp += (Button obj) =>
        {
            value += delta;
            value = Mathf.Clamp(value, 0, 1);
            AudioManager.Instance.MusicVolume = value;
            ShowIndicators();
            Debug.Log(value);
        };
    }

    private void ShowPanel()
    {
        value = AudioManager.Instance.MusicVolume;
        Debug.Log(value);
        value = Mathf.Clamp(value, 0, 1);
        // The step is 1 divided by the indicator count, so 4 indicators give 0.25. Until this
        // runs, delta is 0 and presses do not move the volume.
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
            // An indicator lights once the volume reaches the top of its step. With 4 indicators
            // and a volume of 0.5, indicators 0 and 1 light.
            if (((i) * 1.0f / listIndicators.Length) + delta <= value)
            {
                listIndicators[i].SetActive(true);
                continue;
            }
        }
    }
}
