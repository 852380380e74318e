using Assets.Tutorial.Scripts;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A screen-wide collider: while in use, a press anywhere continues the tutorial, once.
/// </summary>
public class PressCollider : MonoBehaviour, IPointerClickHandler {
    public static PressCollider Instance;

    private bool _inUse;

    void Awake() {
        Instance = this;
    }

    public void UsePressCollider(bool use) {
        _inUse = use;
    }

    public void OnPointerClick(PointerEventData eventData) {
        if (!_inUse || TutorialManager.BlockInput)
            return;

        _inUse = false;
        TutorialManager.Instance.PlaySequence();
    }
}
