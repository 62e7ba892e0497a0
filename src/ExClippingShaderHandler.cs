/*
 * Finds every renderer whose shared material uses the ex2D clipping shader and gives that material
 * a separate alpha texture loaded from Resources. Awake and SetTexWithAlpha both start the same
 * coroutine, which waits two frames before scanning. The texture path comes from the
 * TextureQualityLoader on this object when there is one, otherwise from a fixed atlas folder.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using ParkingGame;

/// <summary>
/// Sets up alpha textures for exClipping shaders at runtime
/// </summary>
public class ExClippingShaderHandler : MonoBehaviour
{
    /// <summary>
    /// Null when the object has no TextureQualityLoader, which makes SetTextures build paths from
    /// the fixed folder instead.
    /// </summary>
    TextureQualityLoader textureQualityLoader;

    void Awake()
    {
        //get reference if is called from scene manager
        textureQualityLoader = GetComponent<TextureQualityLoader>();

        //wait two frames
        StartCoroutine("SetTextures");
    }

    public void SetTexWithAlpha()
    {
        StartCoroutine("SetTextures");
    }

    IEnumerator SetTextures()
    {
        yield return StartCoroutine(Util.WaitForFrames(2));

        Renderer[] renderers = FindObjectsOfType(typeof(Renderer)) as Renderer[];

        //get exClipping material shaders
        Shader exClippingShader = Shader.Find("ex2D/Alpha Blended (Clipping)");

        string alpha_texture = string.Empty;

        //find all objects with exClipping shaders
        foreach (Renderer rend in renderers)
        {
            if (rend.sharedMaterial != null)
            {
                if (rend.sharedMaterial.shader == exClippingShader)
                {
                    Texture mainTex = rend.sharedMaterial.mainTexture;

                    if (mainTex != null)
                    {
                        if (textureQualityLoader != null)
                        {
                            //get original texture name and gets new file path
                            alpha_texture = GetAlphaTexturePath(mainTex.name);
                        }
                        else
                        {
                            // E.g. a main texture named Trees is loaded from
                            // [Graphics]/2D/Atlases/Alpha/Trees_Alpha.
                            alpha_texture = "[Graphics]/2D/Atlases/Alpha/" + rend.sharedMaterial.mainTexture.name + "_Alpha";
                        }

                        //load texture and set it as shader property
                        Texture2D texture = Resources.Load(alpha_texture, typeof(Texture2D)) as Texture2D;

                        // Only materials with an _AlphaTex slot and a texture that actually loaded
                        // are changed; editing sharedMaterial changes every renderer that uses
                        // that material.
                        if (texture != null && rend.sharedMaterial.HasProperty("_AlphaTex"))
                        {
                            if (rend.sharedMaterial.HasProperty("_HasAlphaChannel"))
                            {
                                rend.sharedMaterial.SetFloat("_HasAlphaChannel", 0.0f);
                            }
                            rend.sharedMaterial.SetTexture("_AlphaTex", texture);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Needs textureQualityLoader to be set, as SetTextures ensures. Low-res entries are searched
    /// before hi-res ones, and the first whose no-alpha path ends with the name wins, so Trees also
    /// matches a path ending in BigTrees; with no match it returns an empty string.
    /// </summary>
    public string GetAlphaTexturePath(string noAlphaTextureName)
    {
        TextureQualityLoader.MaterialData foundMaterialData = textureQualityLoader.materialData.FirstOrDefault(matData => matData.pathLowResAndroid_no_alpha.EndsWith(noAlphaTextureName));
        if (foundMaterialData != null)
        {
            return foundMaterialData.pathLowResAndroid_alpha;
        }
        
        foundMaterialData = textureQualityLoader.materialData.FirstOrDefault(matData => matData.pathHiResAndroid_no_alpha.EndsWith(noAlphaTextureName));
        if (foundMaterialData != null)
        {
            return foundMaterialData.pathHiResAndroid_alpha;
        }

        return string.Empty;
    }
}
