/*
 * Starts the prologue cutscene and reacts to its end. InstantiateProlog loads the cutscene prefab
 * from Resources and listens for the end event, and EndAnimEvent then jumps the cutscene's
 * animators to their end and hides its glass particles. The other methods send sounds to the
 * shared sound controller and hide or show the current weapon.
 */
#region Using

using UnityEngine;

#endregion

#region	CLASS

public class Prolog : MonoBehaviour
{
    #region Variables
    private PrologAnimator prologAnimator;

    public Animator animLandroverDamaged;
    public Animator animBruzdy;
    public Animator animFemale;

    public ParticleSystem SmokeFromCar;
    public ParticleSystem GlassParts;
    #endregion
    #region Methods

    private void InstantiateProlog()
    {
        Object prologLoad = Resources.Load("SniperEngine/Prefabs/Cutscenes/Prolog/PrologCinematic");
        prologAnimator = ((GameObject)Instantiate(prologLoad)).GetComponent<PrologAnimator>();
        // Subscribes only when the instantiated object has a PrologAnimator; otherwise this object
        // never handles the end event.
        if (prologAnimator != null)
        {
            AnimationEventReciver.Instance.animationEndEvent += EndAnimEvent;
        }
    }
    
    public void EndAnimEvent()
    {
        Debug.LogWarning("======= EndAnimEvent");
        // Unsubscribes first so a repeated end event does not run this again. The animators
        // changed here are the cutscene's, not the fields on this object.
        AnimationEventReciver.Instance.animationEndEvent -= EndAnimEvent;
        // Setting each animator's time to its current state's length moves it to that state's end.
        prologAnimator.animLandroverDamaged.SetTime(prologAnimator.animLandroverDamaged.GetCurrentAnimatorStateInfo(0).length);
        prologAnimator.animBruzdy.SetTime(prologAnimator.animBruzdy.GetCurrentAnimatorStateInfo(0).length);
        prologAnimator.animFemale.SetTime(prologAnimator.animFemale.GetCurrentAnimatorStateInfo(0).length);
        prologAnimator.animLandroverRescu.SetTime(prologAnimator.animLandroverRescu.GetCurrentAnimatorStateInfo(0).length);
        prologAnimator.GlassParts.Stop();
        prologAnimator.GlassParts.gameObject.SetActive(false);
    }

    public void PlaySoundLoop(string audioClip)
    {
        
    }

    public void PlaySound(string audioClip)
    {
        // Plays by clip name, passing an empty string as the second argument.
        SniperSoundController.instance.PlaySound(audioClip, string.Empty);
    }

    private void StartAllAnim()
    {

    }

    private void StopAllAnim()
    {

    }

    private void HideWeapon()
    {
        WeaponsController.instance.currentWeapon.Hide();
    }

    private void ShowWeapon()
    {
        WeaponsController.instance.currentWeapon.Show();
    }
    #endregion
}
#endregion
