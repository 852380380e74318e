/*
 * On leaving its animator state, asks ConversationManager to randomize the idle animation.
 */
using Assets.Tutorial.Scripts;
using UnityEngine;

public class GetTransitionTarget : StateMachineBehaviour {
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        ConversationManager.Instance.RandomizeIdleAnimation();
    }
}
