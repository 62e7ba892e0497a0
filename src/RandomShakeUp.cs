/*
 * On entering the state, sets the animator's RandomShakeUp integer to 0, 1 or 2.
 */
using UnityEngine;

public class RandomShakeUp : StateMachineBehaviour {

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo,int layerIndex){
 
        animator.SetInteger("RandomShakeUp",Random.Range(0,3));
    }
}
