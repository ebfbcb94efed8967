using UnityEngine;

/// <summary>
/// Turns a wheel about y by the steering value times MaxAngle. PauseThegame flips a paused state in which
/// it stops turning.
/// </summary>
public class Rotation : MonoBehaviour {
	public float MaxAngle = 30;
	bool isPaused;

	// Update is called once per frame
	void Update () {
		if (!isPaused)
			transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, RotateArrow.SteeringEular * MaxAngle, transform.localEulerAngles.z);
	}

	public void PauseThegame () {
		isPaused = !isPaused;
	}
}
