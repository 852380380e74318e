using UnityEngine;

/// <summary>
/// Drags the main camera across the map with the pointer while CanScroll is true.
/// </summary>
public class Scrolling : MonoBehaviour {
    public static Scrolling Instance;

    public bool CanScroll = true;

    private bool _dragging;
    private Vector3 _lastPosition;

    void Awake() {
        Instance = this;
    }

    void Update() {
        if (!CanScroll || !Input.GetMouseButton(0)) {
            _dragging = false;
            return;
        }
        if (_dragging)
            Camera.main.transform.position = Camera.main.transform.position - (Input.mousePosition - _lastPosition);
        _lastPosition = Input.mousePosition;
        _dragging = true;
    }
}
