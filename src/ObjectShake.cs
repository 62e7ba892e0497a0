using UnityEngine;

/// <summary>
/// Jitters the local position while shake is positive; set shake to start it.
/// </summary>
public class ObjectShake : MonoBehaviour 
{
    public float shake;
    public float shakeAmount = 0.3f;
    public float decreaseFactor = 6f;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (shake > 0)
        {
            transform.localPosition = Random.insideUnitSphere * shakeAmount;
            // Shake counts down by decreaseFactor per second, so shake 1 with factor 6 lasts about
            // a sixth of a second.
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            // Clamps a negative remainder to zero; the position stays where the last jitter left
            // it.
            shake = 0f;
        }
    }
}
