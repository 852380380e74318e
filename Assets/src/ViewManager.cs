/*
 * Opens a view by activating the child object named after the view's type and keeps at most one
 * current view. The Transition field changes only through the four callbacks. OpenView and
 * CloseView never call or read those callbacks, so the transition state runs separately from which
 * view is open.
 */
using UnityEngine;

/// <summary>
/// Opens one view at a time from its children, named after the view types, and tracks its
/// transition.
/// </summary>
public class ViewManager : MonoBehaviour {
    public enum TransitionState {
        None,
        TransitioningIn,
        Shown,
        TransitioningOut
    }

    public static ViewManager Instance;

    public CustomView CurrentView;
    public TransitionState Transition;

    void Awake() {
        Instance = this;
    }

    /// <summary>
    /// Closing first hides the old view, so opening the same type again deactivates it and then
    /// reactivates it.
    /// </summary>
    public T OpenView<T>(object data = null) where T : CustomView {
        if (CurrentView != null)
            CloseView();

        // Each view must be a child named exactly as its class, for example AchievementsView.
        var view = transform.FindChild(typeof(T).Name).GetComponent<T>();
        view.gameObject.SetActive(true);
        // Data is set before Setup, so Setup can read it.
        view.SetData(data);
        view.Setup();
        CurrentView = view;
        return view;
    }

    public void CloseView() {
        if (CurrentView == null)
            return;

        CurrentView.gameObject.SetActive(false);
        CurrentView = null;
    }

    public void TransitionInStartedCallback() {
        Transition = TransitionState.TransitioningIn;
    }

    public void TransitionInCompletedCallback() {
        Transition = TransitionState.Shown;
    }

    public void TransitionOutStartedCallback() {
        Transition = TransitionState.TransitioningOut;
    }

    public void TransitionOutCompletedCallback() {
        Transition = TransitionState.None;
    }
}
