using UnityEngine;

/// <summary>
/// A car in the level. Pause(true) holds it where it stands.
/// </summary>
public class CarController : MonoBehaviour {
	public void Pause (bool pause) {
		rigidbody.isKinematic = pause;
	}
}
