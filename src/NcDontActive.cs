/*
 * Keeps its GameObject inactive by deactivating it on Awake and on every enable.
 */
using UnityEngine;

public class NcDontActive : NcEffectBehaviour
{
    void Awake()
    {
        this.gameObject.SetActive(false);
    }
    void OnEnable()
    {
        this.gameObject.SetActive(false);
    }
}
