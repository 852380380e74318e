/*
 * Spins a rigidbody with a random relative torque, repeated at RepeatRate from each enable. Each
 * axis is drawn from its own min-max range, and the repeat cancels itself once the parent object
 * is inactive.
 */
using UnityEngine;

public class AddRandomTorque : MonoBehaviour {
    public float ForceXMin;
    public float ForceXMax;
    public float ForceYMin;
    public float ForceYMax;
    public float ForceZMin;
    public float ForceZMax;
    public float RepeatRate;

    private Rigidbody _rigidbody;

    private void Awake() {
        _rigidbody = gameObject.GetComponent<Rigidbody>();
    }

    private void OnEnable() {
        // A repeat left from an earlier enable would otherwise run beside the new one.
        CancelInvoke("ApplyTorque");
        InvokeRepeating("ApplyTorque", 0, RepeatRate);
    }

    private void ApplyTorque() {
        // Cancelling stops later calls but not this one, so the torque below is still applied once
        // more.
        if (!transform.parent.gameObject.activeSelf) {
            CancelInvoke("ApplyTorque");
        }
        _rigidbody.AddRelativeTorque(Random.Range(ForceXMin, ForceXMax), Random.Range(ForceYMin, ForceYMax), Random.Range(ForceZMin, ForceZMax));

    }
}
