using UnityEngine;

/// <summary>
/// Marks an object whose visibility the UI toggles.
/// </summary>
public class Visibility : MonoBehaviour {
}
