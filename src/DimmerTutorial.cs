using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;


public class DimmerTutorial : MonoBehaviour {

    // Dimmer state transition duration
    public float animationTime;
    // Colors assigned to each dimmer vertex in full dimming state (alpha = 1)
    public Color[] colorsDimm;
    // Colors assigned to each dimmer vertex in full transparency state (alpha = 0)
    public Color[] colorsTransparent;
    // Last change applied (true if the dimmer was enabled, 
    // false if it was disabled)
    public bool isEnabled;

    // Indicates if a dimmer animation has been started
    private bool isAnimating;
    // Dimmer underlying sphere mesh
    private Mesh mesh;

    public event Action<DimmerTutorial> DimmerEnabled;
    public event Action<DimmerTutorial> DimmerDisabled;

    // Used for initialization
    void Awake()
    {
        // Get the mesh
        mesh = GetComponent<MeshFilter>().mesh;
        // Set initial vertex colors
        mesh.colors = colorsTransparent;
        GetComponent<Renderer>().enabled = false;
        isEnabled = false;
        EnableDimm();
    }

    // Enable the dimmer
    public void EnableDimm()
    {
        GetComponent<Renderer>().enabled = true;
        isEnabled = true;
        // Stop any posible running coroutine
        if (isAnimating)
        {
            // A stopped fade raises no event, so listeners only hear about the latest one.
            StopAllCoroutines();
        }
        isAnimating = true;
        // Starting from the current colors lets a reversed fade continue from its current alpha,
        // but it still takes the full animationTime.
        StartCoroutine(LerpAlpha(mesh.colors, colorsDimm));
    }

    // Disable the dimmer
    public void DisableDimm()
    {
        isEnabled = false;
        // Stop any posible running coroutine
        if (isAnimating)
        {
            StopAllCoroutines();
        }
        isAnimating = true;
        StartCoroutine(LerpAlpha(mesh.colors, colorsTransparent));
    }

    IEnumerator LerpAlpha(Color[] colorsFrom, Color[] colorsTo)
    {
        // Enable the mesh renderer component
        GetComponent<Renderer>().enabled = true;
        // Lerp vertex colors
        float startTime = Time.realtimeSinceStartup;
        float elapsedTime = 0;
        
        yield return new WaitForEndOfFrame();

        // Only alpha is lerped, so RGB comes from the start colors. The clone keeps colorsFrom as
        // a fixed starting point while colors is rewritten each frame.
        Color[] colors = colorsFrom.Clone() as Color[];

        do
        {
            Debug.Log("Dimmer LerpAlpha  elapsedTime " + elapsedTime + " animationTime " + animationTime);
            for (int i = 0; i < mesh.colors.Length; ++i)
            {
                colors[i].a = Mathf.Lerp(colorsFrom[i].a, colorsTo[i].a, elapsedTime / animationTime);                
            }
            mesh.colors = colors;
            elapsedTime = Time.realtimeSinceStartup - startTime;

            Debug.Log("Dimmer LerpAlpha  elapsedTime " + elapsedTime + " animationTime " + animationTime);

            yield return 0;

        }
        while (elapsedTime < animationTime);

        // Snap to the exact target, since the last loop pass used an elapsed time below
        // animationTime.
        mesh.colors = colorsTo;
        // Only the first vertex's alpha is checked, so every transparent color should have alpha
        // 0.
        if (colorsTo[0].a == 0)
        {
            GetComponent<Renderer>().enabled = false;
        }

        if (isEnabled)
        {
            OnDimmerEnabled();
        }
        else
        {
            OnDimmerDisabled();
        }
    }

    private void OnDimmerEnabled()
    {
        if (DimmerEnabled != null)
        {
            DimmerEnabled(this);
        }
    }

    private void OnDimmerDisabled()
    {
        if (DimmerDisabled != null)
        {
            DimmerDisabled(this);
        }
    }
}
