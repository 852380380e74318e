using UnityEngine;

/// <summary>
/// The object selected on the base's grid.
/// </summary>
public class GridPlacer : MonoBehaviour {
    public static GridPlacer Instance;

    public GameObject Selected;

    void Awake() {
        Instance = this;
    }

    public void ResetSelection() {
        Selected = null;
    }
}
