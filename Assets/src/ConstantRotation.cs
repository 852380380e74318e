/*
 * Each frame turns its object about Axis in local space, at Axis times Speed degrees per second.
 */
using UnityEngine;

public class ConstantRotation : MonoBehaviour {
	public float Speed;
	public Vector3 Axis;

	void Update() {
		transform.Rotate(Axis * Speed * Time.deltaTime, Space.Self);
	}
}
