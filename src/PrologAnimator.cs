/*
 * Holds the references of the prologue cutscene prefab, which Prolog reads when the cutscene ends;
 * the enum lists sound names.
 */
using UnityEngine;

public class PrologAnimator : MonoBehaviour
{
    public Animator animLandroverDamaged;
    public Animator animBruzdy;
    public Animator animFemale;
    public Animator animLandroverRescu;
    public ParticleSystem SmokeFromCar;
    public ParticleSystem GlassParts;
    public GameObject goLandroverRescu;
    public AudioClip[] prologSounds;
    public enum PrologSounds
    {
        after_car_crash,
        broken_radiator,
        car_roll,
        car_tree_hit,
        car_window,
        dark_prologue
    }
}
