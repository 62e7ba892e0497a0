/*
 * Steps the sound-effects volume in AudioManager up or down with two buttons and shows it as a bar
 * of indicators. The step size and the starting value are taken in ShowPanel. Every press applies
 * one clamped step and redraws the bar.
 */
using UnityEngine;

public class SoundVolume : MonoBehaviour
{
    public Button left;
    public Button right;
    public GameObject[] listIndicators;
    private float value;
    private float delta;

    // Use this for initialization
    public void Awake()
    {
        left.ButtonUp += (Button obj) =>
        {
            value -= delta;
            value = Mathf.Clamp(value, 0, 1);
            // The new volume is written straight to AudioManager on every press, so it takes
            // effect without any separate confirm step.
            AudioManager.Instance.SoundVolume = value;
            ShowIndicators();
        };


        right.ButtonUp += (Button obj) =>
        {
            value += delta;
            value = Mathf.Clamp(value, 0, 1);
            AudioManager.Instance.SoundVolume = value;
            ShowIndicators();
        };
    }

    private void ShowPanel()
    {
        value = AudioManager.Instance.SoundVolume;
        value = Mathf.Clamp(value, 0, 1);
        // delta is 1 divided by the number of indicators, so 10 indicators give steps of 0.1.
        // Presses made before this has run leave the volume where it is, because delta is still 0.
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
            // Indicator i is lit only when the volume is at least (i+1)/count. With 10 indicators,
            // a volume of 0.3 lights indicators 0, 1 and 2.
            if (((i) * 1.0f / listIndicators.Length) + delta <= value)
            {
                listIndicators[i].SetActive(true);
                continue;
            }
        }
    }
}
