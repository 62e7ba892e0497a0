/*
 * Shows scripted dialog and narration lines in on-screen panels moved with iTween. DialogText
 * pairs a portrait index with a line, DialogDisplay slides one panel in or out, and
 * DialogController holds the line list, exposes itself through a static instance and picks which
 * panel shows which line. Showing a line turns the SniperEngineGUI off, while DialogEnd hides the
 * panels, sets the time scale to 1 and turns that GUI back on.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;

[System.Serializable]
public class DialogDisplay
{
    public SpriteRenderer portraitRenderer;
    public TextMeshPro text;
    public GameObject parent;

    public void Show(DialogText dialogText)
    {
        parent.SetActive(true);

        text.text = dialogText.text;
        // The panel is pushed 1000 units left in world space first, so the tween below slides it
        // in to its local rest point (0, -4, 0).
        parent.transform.position += 1000f * Vector3.left;

        Vector3 localVectorPos = new Vector3(0f, -4f , 0f);
        iTween.MoveTo(parent, iTween.Hash("islocal", true, "position", localVectorPos, "time", 0.5f, "name", "show", "oncomplete", "ShowEnd"));
    }

    public void Hide()
    {
        Vector3 localVectorPos = new Vector3(100f, -4f, 0f);
        // Slides the panel out to local x 100 over 1.5 seconds; the panel itself stays active.
        iTween.MoveTo(parent, iTween.Hash("islocal", true, "position", localVectorPos, "time", 1.5f, "name", "show", "oncomplete", "ShowEnd"));
    }
}

public class DialogText
{
    /// <summary>
    /// Index into DialogController.portraits; a value of 0 or less, or past the end of that array,
    /// shows no portrait.
    /// </summary>
    public int portraitID = 0;
    public string text = "testText";

    public DialogText(int portraitID, string text)
    {
        this.portraitID = portraitID;
        this.text = text;
    }
}

public class DialogController : MonoBehaviour {
    /// <summary>
    /// Set in Awake to the most recently awakened controller.
    /// </summary>
    public static DialogController instance;
    public Sprite[] portraits;
    public List<DialogDisplay> dialogsDisplay;
    public List<DialogText> dialogsDefinitions;
    private bool dialogShowed = false;
    /// <summary>
    /// Which panel Dialog uses next; it wraps modulo 3 and SetDialogs resets it to 0.
    /// </summary>
    private int numberDialog = 0;

    void Awake()
    {   
        instance = this;
        // Awake runs before any Start, so the line list exists before other scripts start; Start
        // then rebuilds it and resets numberDialog again.
        SetDialogs();
    }

    public void Start()
    {
        SetDialogs();
    }

    public void SetDialogs()
    {
        numberDialog = 0;
        // Each call replaces the list with a fresh one, discarding any entries set in the
        // Inspector. The position in this list is the noDialog index that DialogIntro and Dialog
        // take; entries with ID -1 are narration with no portrait.
        dialogsDefinitions = new List<DialogText>();
        dialogsDefinitions.Add(new DialogText(0, "Anyone there? I received your call for help on the radio, get over here, this place is not safe!"));
        dialogsDefinitions.Add(new DialogText(1, "OK! I'm comming out, please do not shoot!"));
        dialogsDefinitions.Add(new DialogText(0, "I won't! Just get out fast and take the wheel, we might have some ugly company!"));
        dialogsDefinitions.Add(new DialogText(1, "Cztery"));
        dialogsDefinitions.Add(new DialogText(-1, "Deep in the forest laid four bodies and a mangled car."));
        dialogsDefinitions.Add(new DialogText(-1, "All evidence pointed to an attack of some sort of animal."));
        dialogsDefinitions.Add(new DialogText(-1, "When found, the animal was an overly aggressive stag."));
        dialogsDefinitions.Add(new DialogText(-1, "Soon after the discovery, reports of aggressive animals grew and some reports included zombie like HUMANS!"));
        dialogsDefinitions.Add(new DialogText(-1, "In just a month the phenomenon became an epidemic - a disease coined \"DEAD FLU\"."));
        dialogsDefinitions.Add(new DialogText(-1, "So far there is no cure, and mass bombing only made matters worse."));
        dialogsDefinitions.Add(new DialogText(-1, "Dead Flu causes species to multiply in an unnatural way. Diseased animals and humans now run rapid in the forest!"));
        dialogsDefinitions.Add(new DialogText(-1, "To contain the epidemic miles of fencing was built."));
        dialogsDefinitions.Add(new DialogText(-1, "Soon to be replaced with a wall 4 meters high to contain the infected in what is now known as the..."));
    }

    public void DialogStart()
    {
        SniperEngineGUI.instance.DisableGUI();
        dialogShowed = true;
        // Always uses the first panel and the first line, and does not set the portrait.
        dialogsDisplay[0].Show(dialogsDefinitions[0]);
    }

    public void DialogIntro(int noDisplay, int noDialog)
    {
        SniperEngineGUI.instance.DisableGUI();
        dialogShowed = true;
        // The panel's local position is reset to the rest point first, so Show's 1000-unit offset
        // starts from there.
        dialogsDisplay[noDisplay].parent.transform.localPosition = new Vector3(0f, -4f, 0f);
        dialogsDisplay[noDisplay].Show(dialogsDefinitions[noDialog]);
        // Example: portraitID 1 with two portraits shows portraits[1]; an ID of 0 or -1 hides the
        // portrait object.
        if (dialogsDefinitions[noDialog].portraitID > 0 && dialogsDefinitions[noDialog].portraitID < portraits.Length)
        {
            dialogsDisplay[noDisplay].portraitRenderer.gameObject.SetActive(true);
            dialogsDisplay[noDisplay].portraitRenderer.sprite = portraits[dialogsDefinitions[noDialog].portraitID];
        }
        else
        {
            dialogsDisplay[noDisplay].portraitRenderer.gameObject.SetActive(false);
        }
    }


    public void Dialog(int noDisplay, int noDialog)
    {        
        SniperEngineGUI.instance.DisableGUI();
        dialogShowed = true;

        // Cycles the panels 0, 1, 2: after three calls numberDialog is 3, which wraps back to 0
        // here. At least three panels are assumed.
        numberDialog = numberDialog% 3;
        for  (int i = 0 ; i < dialogsDisplay.Count ;i++)
        {
            if (i != numberDialog)
            {
                Debug.Log("MOve number " + i);
                // Each other panel moves 4 up and 100 right from where it is now; one at (0, -4,
                // 0) heads to (100, 0, 0).
                Vector3 hideDialogPos = dialogsDisplay[i].parent.transform.localPosition + (Vector3.up * 4f - 100f * Vector3.left);
                iTween.MoveTo(dialogsDisplay[i].parent.gameObject, iTween.Hash("islocal", true, "position", hideDialogPos, "time", 0.5f, "name", "show", "oncomplete", "ShowEnd"));
            }
        }

        dialogsDisplay[numberDialog].Show(dialogsDefinitions[noDialog]);
        if (dialogsDefinitions[noDialog].portraitID > 0 && dialogsDefinitions[noDialog].portraitID < portraits.Length)
        {
            dialogsDisplay[numberDialog].portraitRenderer.gameObject.SetActive(true);
            dialogsDisplay[numberDialog].portraitRenderer.sprite = portraits[dialogsDefinitions[noDialog].portraitID];
        }
        else
        {
            dialogsDisplay[numberDialog].portraitRenderer.gameObject.SetActive(false);
        }
        // Moving on after the line is shown makes the next call use the next panel.
        numberDialog++;

    }

    public void DialogHide()
    {
        foreach (DialogDisplay dialogDisplay in dialogsDisplay)
        {
            // Only panels that have been shown are hidden; Hide never deactivates them, so they
            // keep passing this check.
            if (dialogDisplay.parent.activeSelf)
            {
                dialogDisplay.Hide();
            }
        }
        dialogShowed = false;        
    }

    public void DialogHideAll()
    {
        foreach (DialogDisplay dialogDisplay in dialogsDisplay)
        {
            dialogDisplay.portraitRenderer.enabled = false;
            // Hides the text by setting its font size to zero and disables the portrait renderer,
            // without moving or deactivating the panels.
            dialogDisplay.text.fontSize = 0f;
        }
    }

    public void DialogEnd()
    {
        foreach (DialogDisplay dialogDisplay in dialogsDisplay)
        {
            if (dialogDisplay.parent.activeSelf)
            {
                dialogDisplay.Hide();
            }
        }
        dialogShowed = false;
        // Sets the time scale back to 1 whatever its value was before.
        Time.timeScale = 1f;
        SniperEngineGUI.instance.EnableGUI();
    }
    
}
