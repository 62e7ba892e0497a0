/*
 * Adds a component to a parent object that forwards runtime effect speed changes to a separately
 * linked GameObject.
 */
using UnityEngine;

public class NcDetachObject : NcEffectBehaviour
{
    public GameObject m_LinkGameObject;

    // static 생성
    public static void Create(GameObject parentObj, GameObject linkObject)
    {
        NcDetachObject pDetachObject = parentObj.AddComponent<NcDetachObject>();
        pDetachObject.m_LinkGameObject = linkObject;
    }

    public override void OnUpdateEffectSpeed(  float fSpeedRate  , bool bRuntime )
    {
        // Speed updates that are not at runtime are ignored, and only the linked object is
        // adjusted.
        if (bRuntime)
        {
            NcEffectBehaviour.AdjustSpeedRuntime(m_LinkGameObject, fSpeedRate);
        }
    }
}
