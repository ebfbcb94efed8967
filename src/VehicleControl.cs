using UnityEngine;

/// <summary>
/// The player's truck. BrakeCar flips the handbrake, putting BrakeTorque on its wheels or taking it off.
/// </summary>
public class VehicleControl : MonoBehaviour {
	public float BrakeTorque = 1000;
	bool handbrake;

	public void BrakeCar () {
		handbrake = !handbrake;
		foreach (WheelCollider wheel in GetComponents<WheelCollider> ())
			wheel.brakeTorque = handbrake ? BrakeTorque : 0;
	}
}
