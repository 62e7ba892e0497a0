/*
 * A toxic land enemy with no death effect. GetUnitStatsPerLevel scales health and damage by level
 * number. Story levels 1 to 30 are grouped into brackets of rising toughness. Survival levels 100
 * to 108 use the survival prey value and run the same multipliers in reverse, so 100 to 101 match
 * the toughest bracket and 108 the mildest. Death shuts the unit down and deactivates it at once,
 * without a death animation.
 */
using UnityEngine;

public class Bloodger : ToxicLandUnit
{
    public override void Awake()
    {
        base.Awake();
        // Clearing the effect after base Awake means Death logs the missing-effect warning instead
        // of spawning bloodstains, unless the field is assigned again later.
        unitDeathEffect = null;
    }

    public override void GetUnitStatsPerLevel()
    {
        // Every level from 100 up uses the survival prey value, including levels above 108 that
        // match no case and keep their stats unscaled.
        if (GameData.levelNumber >= 100)
        {
            preyValue = preyValueSurvival;
        }
        switch (GameData.levelNumber)
        {
            case 1:
                // Level 1 multiplies both values, e.g. 500 health becomes 20 and 10 damage becomes
                // 2.
                health *= .04f;
                damage *= .2f;
                break;
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
                // Bosses get the smaller health multiplier here, e.g. 1000 health becomes 600 for
                // a boss and 1200 for a regular unit.
                if (isBoss)
                {
                    health *= .6f;
                }
                else
                {
                    health *= 1.2f;
                }
                // In every bracket after level 1, damage is raised by addition rather than
                // multiplication, by 0.05 more per bracket, up to 0.25.
                damage += .05f;
                break;
            // Levels 2 to 5 and 12 match no case, and level 16 has an empty case, so all of these
            // leave health and damage unchanged.
            case 11:
            case 13:
            case 14:
            case 15:
                if (isBoss)
                {
                    health *= 1.2f;
                }
                else
                {
                    health *= 3;
                }
                damage += .1f;
                break;
            case 16:
                break;
            case 17:
            case 18:
            case 19:
            case 20:
                // For levels 17 to 20, a base of 100 health gives a boss 300 and a regular unit
                // 700.
                if (isBoss)
                {
                    health *= 3;
                }
                else
                {
                    health *= 7;
                }
                damage += .15f;
                break;
            case 21:
            case 22:
            case 23:
            case 24:
            case 25:
                if (isBoss)
                {
                    health *= 9;
                }
                else
                {
                    health *= 20;
                }
                damage += .2f;
                break;
            case 26:
            case 27:
            case 28:
            case 29:
            case 30:
                if (isBoss)
                {
                    health *= 19;
                }
                else
                {
                    health *= 49;
                }
                damage += .25f;
                break;

            // Levels 100 to 101 repeat the 26 to 30 multipliers; each later pair steps one bracket
            // milder.
            case 100:
            case 101:
                if (isBoss)
                {
                    health *= 19;
                }
                else
                {
                    health *= 49;
                }
                damage += .25f;
                break;
            case 102:
            case 103:
                if (isBoss)
                {
                    health *= 9;
                }
                else
                {
                    health *= 20;
                }
                damage += .2f;
                break;
            case 104:
            case 105:
                if (isBoss)
                {
                    health *= 3;
                }
                else
                {
                    health *= 7;
                }
                damage += .15f;
                break;
            case 106:
            case 107:
                if (isBoss)
                {
                    health *= 1.2f;
                }
                else
                {
                    health *= 3;
                }
                damage += .1f;
                break;
            // Level 108 alone uses the mildest bracket, with the same values as levels 6 to 10.
            case 108:
                if (isBoss)
                {
                    health *= .6f;
                }
                else
                {
                    health *= 1.2f;
                }
                damage += .05f;
                break;
        }
    }

    public override void Death(Vector3 hitPoint, Vector3 hitDirection, Bullet.HitMode hitmode, float damage)
    {
        // The death sequence frees the attack point and the pointer, sets DEAD, stops audio, plays
        // one random death sound if any exist, and pays the prey value.
        var unitAudio = GetComponent<AudioSource>();
        if (shadows != null)
        {
            shadows.SetActive(false);
        }
        // The attack point is freed and DEAD is set before the audio, agent, collider and
        // statistics steps.
        FreeAttackPoint();
        aiAction = AIAction.DEAD;
        if (unitAudio.isPlaying)
        {
            unitAudio.Stop();
        }
        if (deathSounds.Count > 0)
        {
            // The integer Range excludes its upper bound, so any index from 0 to Count - 1 can be
            // picked.
            AudioSource.PlayClipAtPoint(deathSounds[UnityEngine.Random.Range(0, deathSounds.Count)], transform.position);
        }
        agent.DisableAgent();
        GetComponent<Collider>().enabled = false;
        if (Pointer.instance != null) Pointer.instance.RemoveUnit(this);
        // The unit is reported to the spawner and the kill statistics, and its prey value is
        // counted as coins.
        Spawner.instance.UnitDied(this);
        GameStatsGatherer.instance.EnemyKilled(this);
        GameStatsGatherer.instance.CoinsGathered(preyValue);
        deathTime = Time.time;
        animator.enabled = false;
        // A per-unit kill counter in PlayerPrefs keyed by unitName; a missing key reads as 0, so
        // the first kill stores 1.
        PlayerPrefs.SetInt("Kill_" + unitName, PlayerPrefs.GetInt("Kill_" + unitName) + 1);
        if (unitDeathEffect != null)
        {
            var spawner = new BloodstainSpawner(transform);
            spawner.CreateBloodstains(unitDeathEffect, hitDirection, hitPoint);
            spawner.AddVelocity(-hitDirection * 1f);
        }
        else
        {
            Debug.LogWarning("Hit unit doesn't have a Death effect ");
        }
        // The animator is disabled twice (through the field and through GetComponent) before the object
        // is deactivated, so no animation plays after death.
        gameObject.GetComponent<Animator>().enabled = false;
        gameObject.SetActive(false);

    }

    /// <summary>
    /// Overridden with an empty body, so this unit does nothing when an attack break is requested.
    /// </summary>
    public override void BreakAttack()
    {
    }
}
