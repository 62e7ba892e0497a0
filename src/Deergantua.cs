/*
 * Drives a land creature's AI on top of LandUnit: while wandering it walks to random points, idles
 * at random intervals, and turns aggressive when the player comes within a detection distance or
 * when it survives damage. Turning aggressive plays a roar animation and sets the ANGRY action,
 * during which Update keeps it facing the player. RoarAnimationEnded then either starts the attack
 * or resumes wandering, depending on isAgressive. Escape runs toward a random position chosen
 * relative to the main camera's position, and the attack starts again once that path completes.
 */
using UnityEngine;
using System.Collections.Generic;

public class Deergantua : LandUnit
{
    public List<AudioClip> tauntSounds;
    public float distanceToDetectUnderTaunt = 25.0f;
	public float distanceToDetect = 15.0f;

    public override void Start()
    {
        base.Start();
        if (isAgressive)
        {
            BeginEnemyAttack();
        }
    }
	
	public override void TakeDamage( float damage, Vector3 hitPoint, Vector3 hitDirection )
	{
		base.TakeDamage( damage, hitPoint, hitDirection );
		
		// Returns before health is touched when the unit is already dead, so further hits cannot
		// call Death a second time.
		if ( this.aiAction == AIAction.DEAD )
		{
			return;
		}
		
		health -= damage;
        isAgressive = true;
		if ( health <= 0 )
		{
			Death(hitPoint, hitDirection);
		}
        else if (aiAction == AIAction.WANDERING)
        {
            // A hit that does not kill a wandering unit sends it straight into attack; units in
            // other actions keep their current action.
            BeginEnemyAttack();
        }
	}
	
	public override void Update()
	{
		base.Update();
		
		switch( this.aiAction )
		{
		case AIAction.ANGRY:
			{
				LookAtPlayer();
			}
			break;
		// Only ANGRY is handled here, so any other action logs this message on every frame.
		default:
			{
                Debug.Log("unsupported AIACTION on " + gameObject.name);
            }
			break;
		}
	}

    public override void WanderingCase()
    {
        if (agent.agent.enabled)
        {
            // detect the player by close and get angry
            if (agent.distanceFromPlayer < distanceToDetect)
            {
                // Aggression is set before the roar so that RoarAnimationEnded begins the attack
                // instead of returning to wandering.
                isAgressive = true;
                LookAtPlayer();
                Roar();
            }

            // go idle occasionally
            if (timeOfLastTaunt + timeBeforeTaunt < Time.time)
            {
                // The delay is redrawn after each idle, so idles come at random intervals between
                // minTimeBetweenGoIdle and maxTimeBetweenGoIdle.
                timeOfLastTaunt = Time.time;
                GoIdle();
                timeBeforeTaunt = Random.Range(minTimeBetweenGoIdle, maxTimeBetweenGoIdle);
            }
            else if (!agent.moving)
            {
                agent.Walk();
                GoToRandomPosition();
            }
            else if (isAgressive)
            {
                BeginEnemyAttack();
            }
        }
    }

    protected virtual void Roar()
    {
        aiAction = AIAction.ANGRY;
        agent.Idle();
        animator.SetTrigger("roar");
    }

    public virtual void RoarAnimationEnded()
    {
        if (isAgressive)
        {
            aiAction = AIAction.ANGRY;
            BeginEnemyAttack();
        }
        else
        {
            agent.Walk();
            agent.Resume();
            aiAction = AIAction.WANDERING;
        }
        
    }
    public override void GoIdleEnded()
    {
        
        base.GoIdleEnded();
        // After idling, the wider radius is used to notice the player, 25 by default against 15
        // while wandering.
        if (agent.distanceFromPlayer < distanceToDetectUnderTaunt)
        {
            this.isAgressive = true;
            Roar();
        }
    }

    private void playWanderingSound(int i)
    {
        // An index past the end of the list falls back to a random roar clip.
        if (i >= roarSounds.Count)
        {
            playSoundOnAnimation(roarSounds[Random.Range(0, roarSounds.Count)]);
        }
        else if(i < roarSounds.Count)
        {
            playSoundOnAnimation(roarSounds[i]);
        }
  
    }
    public override void EscapeCase()
    {
        // Path checks are skipped while escapeTime equals float.MinValue.
        if (agent.agent.enabled && escapeTime != float.MinValue)
        {

            if (this.agent.pathComplete())
            {
                this.CancelAttack();
                this.BeginEnemyAttack();
            }
        }
    }

    public override void BeginEscape()
    {
        positionVector = Camera.main.transform.position;
        aiAction = AIAction.ESCAPE;
        escapeTime = Time.time;
        GoToRandomPositionOnEscape(15.0f, 20.0f, positionVector);
        agent.Run();
    }

}
