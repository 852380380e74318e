using UnityEngine;

/// <summary>
/// Follows the pointer: while it is down, how far it has moved since it went down.
/// </summary>
public class InputManager : MonoBehaviour {
    public static InputManager Instance;

    public bool IsDragging;
    public float DragDistance;

    private Vector3 _pressPosition;

    void Awake() {
        Instance = this;
    }

    void Update() {
        if (!Input.GetMouseButton(0)) {
            IsDragging = false;
            DragDistance = 0;
            return;
        }
        if (!IsDragging)
            _pressPosition = Input.mousePosition;
        IsDragging = true;
        DragDistance = Vector3.Distance(_pressPosition, Input.mousePosition);
    }
}
