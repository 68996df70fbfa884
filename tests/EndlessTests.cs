/*
 * Exercises the two endless scenes, endlessMode and heavybikeGame, through their static control
 * fields, the shared endlessmodeGraphics screen and the trackEndless timer. Each test runs its
 * steps once per scene. Race is the usual entry: it loads a scene, starts the run and clears the
 * log so that assertions see only what follows. Fields are read and written by name through
 * Game.Set and Game.Get, so a renamed static field breaks these tests when they run, not when they
 * compile.
 */
using System;
using UnityEngine;
using Xunit;

public class EndlessTests
{
	public static readonly (string scene, Type control)[] Endless = { ("endlessMode", typeof(endlessmodeControl)), ("heavybikeGame", typeof(endlessTallguyControl)) };

	/// <summary>
	/// In the tests below, levels 1 gives the timed game with its clock and show 0 gives the
	/// tutorial.
	/// </summary>
	static void Race(string scene, Type control, int levels = 0, int show = 1)
	{
		Game.Load(scene, show: show, levels: levels);
		Game.Set(control, "startGame", true);
		Game.Frames(1);
		// Drops the log of the start frame, so a test's first Happened holds only its own steps.
		Game.Happened();
	}

	[Fact]
	public void HudShowsScoreDistanceChancesStaminaAndTheTimedClock()
	{
		foreach (var (scene, control) in Endless)
		{
			Race(scene, control, levels: 1);
			Game.Set(control, "score", 1234);
			Game.Set(control, "distance", 56.9f);
			((trackEndless)Engine.FindComponent(typeof(trackEndless))).timer = scene == "endlessMode" ? 125 : 61;
			// The timer is shown as minutes and seconds, so 125 reads "02 : 05" and 61 reads "01 :
			// 01". The distance 56.9 is cut to "56".
			Game.Frames(1);
			Assert.Equal(new[] { scene == "endlessMode" ? "02 : 05" : "01 : 01", "56", "1234" }, Game.Labels());
			Assert.Equal(3, Engine.Drawn.FindAll(d => d.StartsWith("texture filledCircle1 ")).Count);
			Assert.True(Game.Shows("texture staminaBar") && Game.Shows("texture clockFG") && Game.Shows("texture timerTexture"));

			Assert.Equal(100, Game.Get(control, "staminaBarCounter"));
			// MAX_HEALTH is zeroed so the test can see a refill put it back to 100 along with the
			// counter. A refill from a counter of 0 costs 1000, so a score of 1234 leaves 234.
			endlessmodeGraphics.MAX_HEALTH = 0;
			Game.Set(control, "staminaBarCounter", 0);
			Game.Set(control, "emptyStamina", true);
			Game.Frames(1);
			Assert.Equal(234, Game.Get(control, "score"));
			Assert.Equal(100, Game.Get(control, "staminaBarCounter"));
			Assert.Equal(100f, endlessmodeGraphics.MAX_HEALTH);
			Assert.True(Game.Shows("texture clockFG"));
		}
	}

	[Fact]
	public void PauseButtonAndEscapePauseAndResume()
	{
		foreach (var (scene, control) in Endless)
		{
			Race(scene, control);
			for (int cycle = 0; cycle < 2; cycle++)
			{
				Game.Happened();
				Game.Tap(Game.Centre("pauseStyle"));
				Assert.Equal(new[] { "sound clickSound", "print ShowAds" }, Game.Happened());
				Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
				Game.Frames(1);
				Assert.True(Game.Shows("texture pauseDialogue"));
				Game.Press("resumeStyle");
				Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
				Assert.Equal("Idle", endlessmodeGraphics.gameMode);
				Game.Frames(1);
			}
			// Escape pauses and resumes as the button does, but it logs no ShowAds.
			Game.Happened();
			Game.Escape();
			Assert.Equal((0f, 0f, "Pause"), (Time.timeScale, AudioListener.volume, endlessmodeGraphics.gameMode));
			Game.Escape();
			Assert.Equal((1f, 1f, "Idle"), (Time.timeScale, AudioListener.volume, endlessmodeGraphics.gameMode));
			Assert.DoesNotContain("print ShowAds", Game.Happened());
		}
	}

	[Fact]
	public void NewGameReloadsAndMenuLeavesWithTheCash()
	{
		foreach (var (scene, control) in Endless)
		{
			PlayerPrefs.SetInt("score", 0);
			Race(scene, control);
			Game.Set(control, "score", 700);
			Game.Escape();
			Game.Happened();
			Game.Press("newGameStyle");
			// New game banks the 700 score as cash, both in the saved prefs and in the control's
			// cash field, then reloads the same scene. One frame later the score, the start flag
			// and the time scale are back at their starting values.
			Assert.Equal(new[] { "sound clickSound", "print ShowAds", "load " + scene }, Game.Happened());
			Assert.Equal((700, 700), (PlayerPrefs.GetInt("cash"), (int)Game.Get(control, "cash")));
			Game.Frames(1);
			Assert.Equal((0, false, 1f), ((int)Game.Get(control, "score"), (bool)Game.Get(control, "startGame"), Time.timeScale));

			Game.Set(control, "startGame", true);
			Game.Set(control, "score", 300);
			bikeSelection.backToMode = false;
			Game.Escape();
			Game.Happened();
			Game.Press("menuStyle");
			Assert.Equal(new[] { "sound clickSound", "print ShowInterstitial", "load bikeSelectLevel 2" }, Game.Happened());
			// The menu banks the 300 score as cash and resets the knockout level to 1. It also
			// sets backToMode, which is cleared beforehand so that its being set can be seen.
			Assert.Equal((300, 1, true), (PlayerPrefs.GetInt("cash"), PlayerPrefs.GetInt("KnockOutLevel"), bikeSelection.backToMode));
		}
	}

	[Fact]
	public void TutorialPausesOnlyAtTilt14AndItsMenuDropsTheCash()
	{
		Race("endlessMode", typeof(endlessmodeControl), show: 0);
		// In the tutorial the pause button is drawn disabled, and a tap keeps the game idle until
		// the rider's tilt reaches 14. The pause then moves the tilt to 16 and logs only the
		// click, with no ad.
		Assert.EndsWith(" disabled", Engine.Drawn.Find(d => d.StartsWith("button pauseStyle")));
		Game.Tap(Game.Centre("pauseStyle"));
		Assert.Equal("Idle", endlessmodeGraphics.gameMode);
		translate tilt = GameObject.Find(Scenes.Rider).GetComponent<translate>();
		tilt.tilt = 14;
		Game.Frames(1);
		Game.Tap(Game.Centre("pauseStyle"));
		Assert.Equal(("Pause", 16), (endlessmodeGraphics.gameMode, tilt.tilt));
		Assert.Equal(new[] { "sound clickSound" }, Game.Happened());
		// Neither resume nor new game leaves this pause, and new game is drawn disabled.
		Game.Press("resumeStyle");
		Game.Press("newGameStyle");
		Assert.Equal("Pause", endlessmodeGraphics.gameMode);
		Assert.EndsWith(" disabled", Engine.Drawn.Find(d => d.StartsWith("button newGameStyle")));
		endlessmodeControl.score = 400;
		// The menu from the tutorial sets show to 2 and banks no cash, despite a score of 400.
		Game.Press("menuStyle");
		Assert.Equal((2, 0), (PlayerPrefs.GetInt("show"), PlayerPrefs.GetInt("cash")));
		Assert.Contains("load bikeSelectLevel 2", Game.Happened());
	}

	[Fact]
	public void GameOverShows2SecondsAfterDeathAndLeavesByMenuOrRetry()
	{
		foreach (var (scene, control) in Endless)
		{
			Race(scene, control);
			Game.Set(control, "score", 900);
			Game.Set(control, "distance", 42f);
			Game.Frames(1);
			Game.Set(control, "isdead", true);
			Game.Frames(95);
			Assert.False(Game.Shows("texture overDialogue"));
			Game.Frames(10);
			Assert.True(Game.Shows("texture overDialogue") && Game.Shows("texture gameovertexture"));
			Assert.Equal(new[] { "900", "42" }, Game.Labels());
			Game.Happened();
			PlayerPrefs.SetInt("KnockOutLevel", 3);
			Game.Press("retryStyle");
			Assert.Equal(new[] { "print ShowAds", "load " + scene }, Game.Happened());
			// Retry banks the 900 score as cash, clears the saved score and resets the knockout
			// level from 3 to 1.
			Assert.Equal((900, 0, 1), (PlayerPrefs.GetInt("cash"), PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("KnockOutLevel")));

			// The timed game: checkpoints, and the time-over banner once the timer ran out.
			foreach (float timer in new[] { 0f, 5f })
			{
				// A timer of 0 gets the time-over banner and 5 gets the ordinary game-over one.
				// Either way the second label is the checkpoint count, 3, not the distance.
				Race(scene, control, levels: 1);
				((trackEndless)Engine.FindComponent(typeof(trackEndless))).timer = timer;
				trackEndless.checkPoints = 3;
				Game.Set(control, "score", 200);
				Game.Set(control, "isdead", true);
				Game.Frames(105);
				Assert.Equal(timer <= 0, Game.Shows("texture timeovertexture"));
				Assert.Equal(timer > 0, Game.Shows("texture gameovertexture"));
				Assert.Equal(new[] { "200", "3" }, Game.Labels());
			}
			// The menu press acts on the last timed game over, the one with timer 5, so it banks
			// that game's 200.
			bikeSelection.backToMode = false;
			Game.Happened();
			Game.Press("menuStyle");
			Assert.Equal(new[] { "print ShowInterstitial", "load bikeSelectLevel 2" }, Game.Happened());
			Assert.Equal((200, 0, true), (PlayerPrefs.GetInt("cash"), PlayerPrefs.GetInt("score"), bikeSelection.backToMode));
		}
	}
}
