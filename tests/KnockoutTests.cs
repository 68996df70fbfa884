/*
 * Exercises the two knockout scenes, heavyBike and scene, each paired with its control type and
 * with the screen type whose gameMode the tests read. Race loads a given knockout level, starts
 * the run with a preset score and clears the log. Win builds on Race to reach the round-won
 * screen. Expected cash and level changes are read from the saved prefs after each press.
 */
using System;
using UnityEngine;
using Xunit;

public class KnockoutTests
{
	public static readonly (string scene, Type control, Type screen)[] Knockout =
	{
		("heavyBike", typeof(tallguyControls), typeof(graphicsStyle)), ("scene", typeof(PlayerControl), typeof(styleGui))
	};

	static void Race(string scene, Type control, int level = 1, int score = 0)
	{
		Game.Load(scene, level: level);
		Game.Set(control, "startGame", true);
		// The score is set before the first frame, so the HUD, cash and bonus checks below work
		// from a known value.
		Game.Set(control, "score", score);
		Game.Frames(1);
		Game.Happened();
	}

	[Fact]
	public void HudAndPauseResumeNewGameMenuAndEscape()
	{
		foreach (var (scene, control, screen) in Knockout)
		{
			Race(scene, control, score: 1234);
			Game.Set(control, "distance", 56.9f);
			Game.Frames(1);
			// Unlike the endless scenes, there is no timer label: the distance 56.9 shows as "56",
			// followed by the score.
			Assert.Equal(new[] { "56", "1234" }, Game.Labels());
			Assert.True(Game.Shows("texture staminaBar") && Game.Shows("texture clockFG") && Game.Shows("texture scoreTexture") && Game.Shows("texture distanceTexture"));

			Game.Tap(Game.Centre("pauseStyle"));
			Assert.Equal(new[] { "sound clickSound", "print ShowAds" }, Game.Happened());
			Game.Frames(1);
			Assert.Equal((0f, 0f, "Pause"), (Time.timeScale, AudioListener.volume, Game.Get(screen, "gameMode")));
			Assert.True(Game.Shows("texture pauseDialogue"));
			Game.Press("resumeStyle");
			Assert.Equal((1f, 1f, "Idle"), (Time.timeScale, AudioListener.volume, Game.Get(screen, "gameMode")));

			Game.Escape();
			Assert.Equal((0f, "Pause"), (Time.timeScale, Game.Get(screen, "gameMode")));
			Game.Escape();
			Assert.Equal((1f, "Idle"), (Time.timeScale, Game.Get(screen, "gameMode")));
			// A third Escape pauses again, so the new-game button is on the screen.
			Game.Escape();
			Game.Happened();
			Game.Press("newGameStyle");
			Assert.Equal(new[] { "sound clickSound", "print ShowAds", "load " + scene }, Game.Happened());
			// New game banks the 1234 score as cash and clears the saved score.
			Assert.Equal((1234, 0), (PlayerPrefs.GetInt("cash"), PlayerPrefs.GetInt("score")));
			Game.Frames(1);
			Assert.Equal((0, false), ((int)Game.Get(control, "score"), (bool)Game.Get(control, "startGame")));

			Race(scene, control, level: 4, score: 50);
			bikeSelection.backToMode = false;
			Game.Escape();
			Game.Happened();
			Game.Press("menuStyle");
			Assert.Equal(new[] { "sound clickSound", "print ShowInterstitial", "load bikeSelectLevel 2" }, Game.Happened());
			// From level 4 the menu resets the knockout level to 1 and banks the score of 50.
			Assert.Equal((50, 1, true), (PlayerPrefs.GetInt("cash"), PlayerPrefs.GetInt("KnockOutLevel"), bikeSelection.backToMode));
		}
	}

	[Fact]
	public void GameOverShows2SecondsAfterDeathWithTheCrashOrLoseBanner()
	{
		foreach (var (scene, control, screen) in Knockout)
		{
			// Each cause flag picks its banner: carCrash gives the life-end texture and lost gives
			// the you-lose one.
			foreach (string cause in new[] { "carCrash", "lost" })
			{
				Race(scene, control, level: 2, score: 500);
				Game.Set(control, cause, true);
				Game.Set(control, "isdead", true);
				Game.Frames(95);
				Assert.False(Game.Shows("texture overDialogue"));
				Game.Frames(10);
				Assert.True(Game.Shows("texture overDialogue"));
				Assert.Equal(cause == "carCrash", Game.Shows("texture lifeEndtexture"));
				Assert.Equal(cause == "lost", Game.Shows("texture youloseTexture"));
				Assert.Contains("500", Game.Labels());
				// At game over both the time scale and the listener's volume are 0.
				Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
			}
			Game.Happened();
			Game.Press("retryStyle");
			Assert.Equal(new[] { "print ShowAds", "load " + scene }, Game.Happened());
			// Retry from level 2 resets the knockout level to 1.
			Assert.Equal((500, 0, 1), (PlayerPrefs.GetInt("cash"), PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("KnockOutLevel")));
			Game.Frames(1);
			Game.Set(control, "isdead", true);
			Game.Frames(105);
			Game.Happened();
			Game.Press("menuStyle");
			Assert.Equal(new[] { "print ShowInterstitial", "load bikeSelectLevel 2" }, Game.Happened());
		}
	}

	static void Win(string scene, Type control, Type screen, int level)
	{
		Race(scene, control, level: level, score: 800);
		((Common)Engine.FindComponent(typeof(Common))).position = 2;
		// Placing the rider second and forcing LevelComplete skips the race itself, and three
		// frames let the screen draw its dialogue.
		Game.Set(screen, "gameMode", "LevelComplete");
		Game.Frames(3);
	}

	[Fact]
	public void RoundWonShowsThePositionAndNextReplayMenuThenTheFinalBonus()
	{
		foreach (var (scene, control, screen) in Knockout)
		{
			Win(scene, control, screen, 3);
			Assert.True(Game.Shows("texture lapclearDialog"));
			// "2/4" is the position over the opponent count, which at level 3 is 7 - 3 = 4.
			Assert.Equal(new[] { "800", "2/4" }, Game.Labels());
			Game.Press("nextStyle");
			// styleGui turns its sound off on this screen; graphicsStyle clicks.
			Assert.Equal(new[] { "load " + scene }, Game.Happened().FindAll(h => h != "sound clickSound"));
			// Next moves the knockout level from 3 to 4 and banks the score.
			Assert.Equal((4, 800), (PlayerPrefs.GetInt("KnockOutLevel"), PlayerPrefs.GetInt("cash")));

			Win(scene, control, screen, 3);
			Game.Press("replayStyle");
			Assert.Equal(new[] { "print ShowAds", "load " + scene }, Game.Happened().FindAll(h => h != "sound clickSound"));
			// Replay restarts from level 1 with the saved score cleared.
			Assert.Equal((1, 0), (PlayerPrefs.GetInt("KnockOutLevel"), PlayerPrefs.GetInt("score")));

			Win(scene, control, screen, 4);
			Game.Press("menuStyle");
			Assert.Equal(new[] { "print ShowInterstitial", "load bikeSelectLevel 2" }, Game.Happened().FindAll(h => h != "sound clickSound"));

			PlayerPrefs.SetInt("high", 1000);
			Win(scene, control, screen, 5);
			Assert.True(Game.Shows("texture levelclearDialog"));
			// Level 5 is the last one: its dialogue adds 1000 to the 800 score, giving 1800, and
			// shows the position out of 7 - 5 = 2. Only styleGui writes the new high score over
			// 1000.
			Assert.Equal(new[] { "1800", "2/2" }, Game.Labels());
			Assert.Equal(1800, Game.Get(control, "score"));
			Assert.Equal(screen == typeof(styleGui) ? 1800 : 1000, PlayerPrefs.GetInt("high"));
		}
	}
}
