/*
 * Each test starts a new game through GameRun, feeds it the host's text commands and checks what
 * was printed, which objects are active, the saved ints and component fields. xUnit builds a new
 * test object for each test, so the constructor's new Host restarts the run. Console output and
 * the Engine's state are static and shared, so the tests run one after another. Times come from
 * whole frames, at 30 frames a second.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// A new run of the game for each test, driven through the host's own commands.
public abstract class GameRun {
	readonly StringWriter printed = new StringWriter ();
	protected Host host;

	protected GameRun () {
		// Output is caught before the Host exists, so the lines printed in scene 0's first frame
		// are counted too.
		Console.SetOut (printed);
		host = new Host ();
	}

	/// <summary>
	/// Command's result is ignored, so a quit does not end the list. Exceptions are not caught
	/// here, so they fail the test.
	/// </summary>
	protected void Run (params string[] commands) {
		foreach (string c in commands)
			host.Command (c);
	}

	protected void StartOn (int width, int height) { host = new Host (width, height); }
	/// <summary>
	/// Counts the text, taken literally, in everything printed since the test began.
	/// </summary>
	protected int Printed (string line) { return Regex.Matches (printed.ToString (), Regex.Escape (line)).Count; }
	/// <summary>
	/// False for a missing object, or for one hidden by itself or by a parent.
	/// </summary>
	protected static bool Shown (string name) { return GameObject.Find (name) != null; }
	protected static T Part<T> (string name) where T : Component { return GameObject.Find (name).GetComponent<T> (); }
	protected static string Text (string name) { return Part<TextMesh> (name).text; }
	protected static readonly string[] BackToMenu = { "load 2", "tap Pausebutton", "tap Mainmenudialog" };
}

// One test a job of jobs.md.
public class JobTests : GameRun {
	/// <summary>
	/// The constructor's scene 0 starts the session once. After a level and back, then one more
	/// load of the menu, the ad has shown once in all.
	/// </summary>
	[Fact]
	public void MainMenuStartsAnalyticsAndShowsTheAdOnceAfterALevel () {
		Assert.Equal (1, Printed ("Flurry: onStartSession"));
		Assert.Equal (0, Printed ("AdMob: showInterstitial"));
		Run (BackToMenu);
		Run ("load 0");
		Assert.Equal (1, Printed ("AdMob: showInterstitial"));
	}

	[Fact]
	public void PlayOpensLevelSelection () {
		Run ("tap PlayButton");
		Assert.Equal (1, Application.loadedLevel);
	}

	/// <summary>
	/// Java calls print as class.method with the arguments joined by comma and space, which gives
	/// the expected line.
	/// </summary>
	[Fact]
	public void FeedbackSendsTheBuildsDetails () {
		Run ("tap FeedBack");
		Assert.Equal (1, Printed ("com.oas.emailcompose.EmailActivity.sendEmail(" + AdNetworkID_Android.EMAIL_SUBJECT + ", "
			+ AdNetworkID_Android.PACKAGE_NAME + ", " + AdNetworkID_Android.EMAIL_VERSION + ", " + AdNetworkID_Android.EMAIL_ID + ")"));
	}

	[Fact]
	public void MoreAppsOpensItsAddress () {
		Run ("tap MoreApps");
		Assert.Equal (1, Printed ("OpenURL: " + AdNetworkID_Android.MORE_APPS_URL));
	}

	/// <summary>
	/// While the rating dialog shows, the menu's buttons do nothing. Yes opens the store page,
	/// saves rateus 3 and keeps the dialog away on later returns.
	/// </summary>
	[Fact]
	public void RateDialogAfterTwoReturnsRatesOnYesAndStaysAway () {
		Run (BackToMenu);
		Run (BackToMenu);
		Assert.True (Shown ("rateUsDialoge"));
		Run ("tap PlayButton", "tap FeedBack", "tap MoreApps");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (0, Printed ("sendEmail") + Printed ("OpenURL"));
		Run ("tap yes");
		Assert.False (Shown ("rateUsDialoge"));
		Assert.Equal (1, Printed ("OpenURL: market://details?id=" + AdNetworkID_Android.PACKAGE_NAME));
		Assert.Equal (3, PlayerPrefs.GetInt ("rateus"));
		Run (BackToMenu);
		Run (BackToMenu);
		Assert.False (Shown ("rateUsDialoge"));
	}

	[Fact]
	public void BackKeyOnTheMenuShowsTheAd () {
		Run ("key escape");
		Assert.Equal (1, Printed ("AdMob: showInterstitial"));
	}

	[Fact]
	public void LevelSelectionLoadsTheChosenScene () {
		Run ("tap PlayButton");
		Assert.Equal (1, Printed ("Chartboost: showInterstitial Default"));
		Run ("tap level1");
		Assert.Equal (2, Application.loadedLevel);
		Run ("load 1", "tap level2");
		Assert.Equal (3, Application.loadedLevel);
		Run ("load 1", "tap Backbutton");
		Assert.Equal (0, Application.loadedLevel);
	}

	/// <summary>
	/// Scene 23 is past the entries 0 to 22, so Engine prints an error and stays. The backbutton
	/// goes to 21, the last level.
	/// </summary>
	[Fact]
	public void VehicleSelectionPicksTheCar () {
		Run ("load 22");
		Assert.Equal (0, PlayerPrefs.GetInt ("car"));
		Assert.True (Shown ("oldcar") && !Shown ("redcar"));
		Run ("tap next");
		Assert.Equal (1, PlayerPrefs.GetInt ("car"));
		Assert.True (Shown ("redcar") && !Shown ("oldcar"));
		Run ("tap back");
		Assert.Equal (0, PlayerPrefs.GetInt ("car"));
		Run ("tap nextlevel");
		Assert.Equal (1, Printed ("level 23 is not in the build order"));
		Run ("tap backbutton");
		Assert.Equal (21, Application.loadedLevel);
	}

	/// <summary>
	/// Scene 2 starts at 100 and scene 10 at 150. Scene 6 still shows 20 after 100.5 s, and 22 s
	/// more end the round with the ThiefEscaped sprite.
	/// </summary>
	[Fact]
	public void LevelTimerCountsDownToThiefEscaped () {
		Run ("load 2");
		Assert.Equal ("100", Text ("TimerDisplay"));
		Run ("load 10");
		Assert.Equal ("150", Text ("TimerDisplay"));
		Run ("load 6", "wait 100.5");
		Assert.Equal ("20", Text ("TimerDisplay"));
		Assert.False (GameController.isGameover);
		Run ("wait 22");
		Assert.Equal ("ThiefEscaped", Part<SpriteRenderer> ("Gamedialoge").sprite.name);
	}

	/// <summary>
	/// Outcome 1 is sent after 3 s, so the timer stays at 100 − 3 = 97 and the time score reads 3
	/// Sec. The dialog comes about 2 s after the message, and the touch meanwhile leaves the wheel
	/// straight and the truck held.
	/// </summary>
	[Fact]
	public void RoundEndStopsPlayAndShowsTheResult () {
		Run ("load 2", "wait 3", "send UiCamera GameOverMessage 1", "wait 1", "touch began 200 100", "wait 0.9");
		Assert.False (Shown ("Gamedialoge"));
		Assert.Equal (0, Part<Transform> ("wheel").localEulerAngles.y);
		Assert.True (Part<Rigidbody> ("truck").isKinematic);
		Run ("wait 0.1");
		Assert.Equal ("ThiefEscaped", Part<SpriteRenderer> ("Gamedialoge").sprite.name);
		Assert.False (Shown ("Nextbutton"));
		Assert.Equal ("97", Text ("TimerDisplay"));
		Assert.Equal ("3 Sec", Text ("TimeScore"));
		Assert.Equal ("0", Text ("MoneyScore"));
	}

	/// <summary>
	/// timeScale 0 stops the clock during the 5 s. The touch at 200, 100 has not ended, so one
	/// second after resuming the timer reads 99 and the wheel stands at 1 × MaxAngle 30.
	/// </summary>
	[Fact]
	public void PauseStopsTimeAndResumeGoesOn () {
		Run ("load 2", "tap Pausebutton", "touch began 200 100", "wait 5");
		Assert.True (Shown ("PauseDialoge"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("100", Text ("TimerDisplay"));
		Assert.Equal (0, Part<Transform> ("wheel").localEulerAngles.y);
		Assert.False (Part<AudioListener> ("Main Camera").enabled);
		Run ("tap ResumeButton", "wait 1");
		Assert.False (Shown ("PauseDialoge"));
		Assert.Equal ("99", Text ("TimerDisplay"));
		Assert.Equal (30, Part<Transform> ("wheel").localEulerAngles.y, 0);
	}

	/// <summary>
	/// Both restart buttons reload the level with the timer back at 100. This run prints the
	/// interstitial twice.
	/// </summary>
	[Fact]
	public void RestartReloadsTheLevel () {
		Run ("load 2", "wait 3", "tap Pausebutton", "tap Restart");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("100", Text ("TimerDisplay"));
		Run ("wait 3", "send UiCamera GameOverMessage 3", "wait 2", "tap RestartGameDailog");
		Assert.Equal ("100", Text ("TimerDisplay"));
		Assert.False (Shown ("Gamedialoge"));
		Assert.Equal (2, Printed ("AdMob: showInterstitial"));
	}

	/// <summary>
	/// The first return saves rateus 1; the second, from the end dialog, brings up the rating
	/// dialog.
	/// </summary>
	[Fact]
	public void MainMenuButtonsCountTheReturnAndLoadTheMenu () {
		Run (BackToMenu);
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("rateus"));
		Run ("load 2", "send UiCamera GameOverMessage 1", "wait 2", "tap MainMenu");
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (Shown ("rateUsDialoge"));
		Assert.Equal (2, Printed ("AdMob: showInterstitial"));
	}

	[Fact]
	public void NextButtonLoadsTheNextLevel () {
		Run ("load 2", "send UiCamera GameOverMessage 2", "wait 2", "tap Nextbutton");
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void SirenTapsToggleTheSecondSound () {
		Run ("load 2", "tap Siren");
		Assert.False (Part<GameController> ("UiCamera").sirensource[1].enabled);
		Run ("tap Siren");
		Assert.True (Part<GameController> ("UiCamera").sirensource[1].enabled);
	}

	/// <summary>
	/// A touch beginning at 700, 200 puts BrakeTorque 1000 on, and ending it there or anywhere else
	/// takes it off.
	/// </summary>
	[Fact]
	public void HandbrakePressAndReleaseBrakeAndFree () {
		Run ("load 2", "touch began 700 200");
		Assert.Equal (1000, Part<WheelCollider> ("truck").brakeTorque);
		Run ("touch ended 700 200");
		Assert.Equal (0, Part<WheelCollider> ("truck").brakeTorque);
		Run ("touch began 700 200", "touch ended 400 200");
		Assert.Equal (0, Part<WheelCollider> ("truck").brakeTorque);
	}

	/// <summary>
	/// Holding 50, 100 for 1 s gives steering −1 and a wheel angle of −1 × 30 = −30. With finger 0
	/// held, a second finger's handbrake touch leaves −0.3. Ending finger 0 at another point sets
	/// steering back to 0.
	/// </summary>
	[Fact]
	public void SteeringArrowsTurnTheWheel () {
		Run ("load 2", "touch began 50 100", "wait 1");
		Assert.Equal (-1, RotateArrow.SteeringEular, 3);
		Assert.Equal (-30, Part<Transform> ("wheel").localEulerAngles.y, 2);
		Run ("touch ended 50 100");
		Assert.Equal (0, RotateArrow.SteeringEular);
		Run ("touch began 50 100", "touch began 700 200 1", "touch ended 700 200 1");
		Assert.Equal (-0.3f, RotateArrow.SteeringEular, 3);
		Run ("touch ended 400 100");
		Assert.Equal (0, RotateArrow.SteeringEular);
	}

	[Fact]
	public void BeaconBlinks () {
		Run ("load 2", "wait 0.2");
		Assert.True (Shown ("light"));
		Run ("wait 0.5");
		Assert.False (Shown ("light"));
		Run ("wait 0.5");
		Assert.True (Shown ("light"));
	}

	/// <summary>
	/// At the start the heap is 20 units away; with the truck 10 units away the bars show.
	/// </summary>
	[Fact]
	public void DistanceBarShowsNearTheHeap () {
		Run ("load 2");
		Assert.False (Shown ("Bars"));
		Run ("move truck 10 0 0", "wait 0.1");
		Assert.True (Shown ("Bars"));
	}

	/// <summary>
	/// The heap moves only with the truck 10 units away and its wheel turning. At 20 units away it
	/// is held again, and when moved to 21 it takes back y scale 1.
	/// </summary>
	[Fact]
	public void SnowHeapMovesOnlyUnderAPushingTruck () {
		Run ("load 2", "move truck 10 0 0", "wait 0.1");
		Assert.True (Part<Rigidbody> ("heap").isKinematic);
		Run ("spin truck 5", "wait 0.1");
		Assert.False (Part<Rigidbody> ("heap").isKinematic);
		Run ("move truck 0 0 0", "wait 0.1");
		Assert.True (Part<Rigidbody> ("heap").isKinematic);
		Part<Transform> ("heap").localScale = new Vector3 (1, 3, 1);
		Run ("move heap 21 0 0", "wait 0.1");
		Assert.Equal (1, Part<Transform> ("heap").localScale.y);
	}

	/// <summary>
	/// factor = 0.6 × 1280/720 ≈ 1.0667, and the x positions and x scales are multiplied by it.
	/// </summary>
	[Fact]
	public void OtherScreensStretchX () {
		StartOn (1280, 720);
		float factor = 480f / 800 * 1280 / 720;
		MultiresolutionObject.MultiScaleX (GameObject.Find ("PlayButton"));
		Assert.Equal (400 * factor, Part<Transform> ("PlayButton").localPosition.x, 3);
		Run ("load 2");
		Assert.Equal (factor, Part<Transform> ("background").localScale.x, 5);
		Assert.Equal (400 * factor, Part<Transform> ("background").localPosition.x, 3);
		Assert.Equal (factor, Part<Transform> ("roadside").localScale.x, 5);
		Assert.Equal (100 * factor, Part<Transform> ("roadside").localPosition.x, 3);
	}

	/// <summary>
	/// Quit is sent on scenes 2, 22 and 0, and each ends the session once.
	/// </summary>
	[Fact]
	public void QuitEndsTheAnalyticsSession () {
		Run ("load 2");
		Assert.False (host.Command ("quit"));
		Run ("load 22", "quit", "load 0", "quit");
		Assert.Equal (3, Printed ("Flurry: logEvent End Of Session"));
		Assert.Equal (3, Printed ("Flurry: onEndSession"));
	}

	/// <summary>
	/// Toggle is true once per duration, paused seconds are left out, Increment takes time off the
	/// elapsed count and stops at 0, and Decrement adds it back.
	/// </summary>
	[Fact]
	public void TimerLeavesPausedTimeOutAndTogglesOnceADuration () {
		Run ("load 2", "wait 10");
		Timer t = Part<Timer> ("UiCamera");
		t.SetTimeDuration (5);
		Assert.True (t.Toggle ());
		Assert.False (t.Toggle ());
		t.pause ();
		Run ("wait 5");
		Assert.Equal (10, t.GetElapsedTime ());
		t.resume ();
		Assert.Equal (10, t.GetElapsedTime ());
		t.Increment (3);
		Assert.Equal (7, t.GetElapsedTime ());
		t.Decrement (3);
		Assert.Equal (10, t.GetElapsedSeconds (), 0);
		t.Increment (20);
		Assert.Equal (0, t.GetElapsedTime ());
		t.Decrement (20);
		Assert.Equal (20, t.GetElapsedTime ());
	}

	/// <summary>
	/// On 1280 × 720 each value scales by the screen over 800 × 480, so 400 × 1280/800 = 640.
	/// escapeDown is cleared by hand, since only Frame clears it.
	/// </summary>
	[Fact]
	public void UtilsScaleTheLayoutToTheScreen () {
		StartOn (1280, 720);
		Assert.Equal (640, Utils.getX (400), 3);
		Assert.Equal (360, Utils.getY (240), 3);
		Assert.Equal (1280, Utils.percX (800), 3);
		Assert.Equal (720, Utils.percY (480), 3);
		Assert.False (new Utils ().isBackKeyPressed ());
		Engine.escapeDown = true;
		Assert.True (new Utils ().isBackKeyPressed ());
		Engine.escapeDown = false;
	}
}
