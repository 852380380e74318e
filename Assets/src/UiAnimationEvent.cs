/*
 * Forwards four transition callbacks, started and completed for in and out, to the same-named
 * methods on the ViewManager singleton, adding nothing of its own.
 */
using UnityEngine;

public class UiAnimationEvent : MonoBehaviour {

    public void TransitionInStartedCallback() {
        ViewManager.Instance.TransitionInStartedCallback();
    }
    public void TransitionInCompletedCallback() {
        ViewManager.Instance.TransitionInCompletedCallback();
    }
    public void TransitionOutStartedCallback() {
        ViewManager.Instance.TransitionOutStartedCallback();
    }
    public void TransitionOutCompletedCallback() {
        ViewManager.Instance.TransitionOutCompletedCallback();
    }
}
