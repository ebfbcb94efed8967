/*
 * xUnit facts drive a level through scripted steps (load, send, tap, touch, wait) and then read
 * back UI objects, PlayerPrefs and parts to check the game rules. The rules covered are which
 * GameOverMessage codes end a round, how a win updates the score, the unlocked level and the Next
 * button, the rate-us counter, when pausing is refused, and where steering settles.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : GameRun {
	[Fact]
	public void OnlyOneToThreeEndTheRound () {
		// Code 5 lies outside 1 to 3, so no dialog appears, the truck stays non-kinematic and the
		// timer keeps counting.
		Run ("load 2", "send UiCamera GameOverMessage 5", "wait 2");
		Assert.False (Shown ("Gamedialoge"));
		Assert.False (Part<Rigidbody> ("truck").isKinematic);
		Assert.Equal ("98", Text ("TimerDisplay"));
		Run ("send UiCamera GameOverMessage 3", "wait 2");
		Assert.Equal ("civilianKilled", Part<SpriteRenderer> ("Gamedialoge").sprite.name);
		Assert.False (Shown ("Nextbutton"));
		Assert.True (Part<Rigidbody> ("truck").isKinematic);
	}

	[Fact]
	public void WinAddsToTheScoreUnlocksOnlyTheFurthestLevelAndHidesNextOnTheLast () {
		Run ("load 2", "send UiCamera GameOverMessage 2", "wait 2");
		Assert.Equal ("1000", Text ("MoneyScore"));
		Assert.Equal (1, PlayerPrefs.GetInt ("levels"));
		Assert.True (Shown ("Nextbutton"));
		PlayerPrefs.SetInt ("levels", 5);
		PlayerPrefs.SetInt ("Score", 2500);
		// With Score preset to 2500, a win adds 1000 for 3500, and levels stays 5 because 5 is
		// already past this level.
		Run ("load 3", "send UiCamera GameOverMessage 2", "wait 2");
		Assert.Equal ("3500", Text ("MoneyScore"));
		Assert.Equal (5, PlayerPrefs.GetInt ("levels"));
		PlayerPrefs.SetInt ("levels", 19);
		// Winning level 21 from levels 19 sets levels to 20.
		Run ("load 21", "send UiCamera GameOverMessage 2", "wait 2");
		Assert.Equal (20, PlayerPrefs.GetInt ("levels"));
		Assert.False (Shown ("Nextbutton"));
	}

	[Fact]
	public void RateCounterStopsAtTwoAndNoBringsTheDialogBackAfterTwoReturns () {
		Run ("load 2");
		// With the counter already at 2, the first menu return shows the dialog, and after No it
		// returns only on the second return.
		PlayerPrefs.SetInt ("rateus", 2);
		Run ("tap Pausebutton", "tap Mainmenudialog");
		Assert.True (Shown ("rateUsDialoge"));
		Run ("tap No");
		Assert.False (Shown ("rateUsDialoge"));
		Run (BackToMenu);
		Assert.False (Shown ("rateUsDialoge"));
		Run (BackToMenu);
		Assert.True (Shown ("rateUsDialoge"));
		Run ("tap No", "tap PlayButton");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void PauseIsRefusedAfterTheRoundEndsAndWhilePaused () {
		// The second Pausebutton tap comes while paused and is refused, so ResumeButton still
		// resumes and the touch then turns the wheel.
		Run ("load 2", "tap Pausebutton", "tap Pausebutton", "tap ResumeButton", "touch began 200 100", "wait 1");
		Assert.NotEqual (0, Part<Transform> ("wheel").localEulerAngles.y);
		Run ("send UiCamera GameOverMessage 1", "tap Pausebutton");
		Assert.False (Shown ("PauseDialoge"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void SteeringStopsNearOne () {
		Run ("load 2", "touch began 200 100", "wait 1");
		Assert.InRange (RotateArrow.SteeringEular, 1f, 1.11f);
	}
}
