/*
 * Measures level time as time since level load minus a start mark minus total paused time. Each
 * frame Update calls Toggle, which fires once every timeDelay seconds; when it fires before game
 * over, the elapsed seconds are saved and the UiCamera's GameController shows a game-over message.
 * While unpaused, the display shows the level's limit minus elapsed seconds. Each pause must be
 * followed by a resume, which adds the paused gap.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	private bool isStarted;
	private bool isPaused;
	private double start = -1f;
	private double startTime = -1f;
	private float timeDelay;
	private double seconds = -1;
	private double start_paused_seconds = -1;
	private double paused_seconds = -1;
	private GameObject TimeForDisplay;
	private TextMesh timeText;

	public void reset() {
		isStarted = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}

	void Update() {
		if(Toggle() && GameController.isGameover == false){
			PlayerPrefs.SetInt("time", (int)seconds);
			GameObject camera = GameObject.Find("UiCamera");
			GameController controller = camera.GetComponent<GameController>();
			controller.GameOverMessage(1);
		}

		if (!isPaused  && GameController.isGameover == false){
			// Levels are read from scene index 2 onward. Example: a limit of 60 with seconds at
			// 12.7 truncates to 12 and shows 48.
			int secondsLeft = GameController.timePerLevel[Application.loadedLevel - 2] - (int)seconds;
			timeText.text = secondsLeft.ToString();
			PlayerPrefs.SetInt("time", (int)seconds);
		}
	}

	public void Start() {
		TimeForDisplay = GameObject.Find("TimerDisplay");
		timeText = TimeForDisplay.GetComponent<TextMesh>();
		timeText.color = Color.white;
		reset();
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
	}

	public void pause() {
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}

	public void resume() {
		isPaused = false;
		Debug.Log("Resume Called");
		paused_seconds += (Time.timeSinceLevelLoad - start_paused_seconds);
	}

	public void SetTimeDuration(float t) {
		timeDelay = t;
	}
	
	public void Increment(float t) {
		start += t;
		// If the start mark moves past the current time, elapsed time would go negative, so timing
		// restarts from now.
		if (start > Time.timeSinceLevelLoad) {
			reset();
		}
	}

	public void Decrement(float t) {
		start -= t;
	}

	public int GetElapsedTime() {
		if (!isPaused) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
		}
		// While paused, this returns the value frozen at the last unpaused computation.
		return (int)seconds;
	}

	public float GetElapsedSeconds() {
		if (!isPaused) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (float)seconds;
		}
		return (float)seconds;
	}

	public bool Toggle() {
		if (!isPaused) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			// Example: with timeDelay 30, a reading of 30.2 fires and moves the mark to 30.2, so
			// the next firing is at 60.2 or later.
			if (seconds - startTime >= timeDelay) {
				startTime = seconds;
				return true;
			}			
			return false;
		}
		return false;
	}
}
