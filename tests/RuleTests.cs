/*
 * Checks rules that the endless and knockout scenes share. Each test runs over a list of scene,
 * control type and screen type, and reads gameMode and the opponent count from the screen type by
 * reflection.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	static readonly (string scene, Type control, Type screen)[] Races =
	{
		("endlessMode", typeof(endlessmodeControl), typeof(endlessmodeGraphics)), ("heavybikeGame", typeof(endlessTallguyControl), typeof(endlessmodeGraphics)),
		("heavyBike", typeof(tallguyControls), typeof(graphicsStyle)), ("scene", typeof(PlayerControl), typeof(styleGui))
	};

	[Fact]
	public void HeldTouchEnlargesTheButtonUnderItAndALiftedTouchPutsItBack()
	{
		// The skip leaves out endlessMode.
		foreach (var (scene, control, screen) in Races.Skip(1))
		{
			Game.Load(scene);
			Game.Set(control, "startGame", true);
			Game.Escape();
			// The lifted touch first sets every button to its normal size, so the rect measured
			// next is the baseline.
			Game.Touch(TouchPhase.Ended, new Vector2(0, 0));
			Rect normal = Game.Button("resumeStyle");
			Game.Touch(TouchPhase.Stationary, Game.Centre("resumeStyle"));
			// A held touch makes the button taller and moves its left edge outward.
			Assert.True(Game.Button("resumeStyle").height > normal.height && Game.Button("resumeStyle").x < normal.x);
			Game.Touch(TouchPhase.Ended, new Vector2(1, 1));
			Assert.Equal(normal, Game.Button("resumeStyle"));
		}
	}

	[Fact]
	public void SoundOffMutesTheListenerTheScreensAndTheOpponents()
	{
		foreach (var (scene, control, screen) in Races)
		{
			Game.Load(scene, soundOff: 1);
			Assert.Equal(0f, AudioListener.volume);
			Game.Set(control, "startGame", true);
			Game.Frames(1);
			Game.Happened();
			Game.Tap(Game.Centre("pauseStyle"));
			// With sound off, the pause tap logs the ad call but no click sound.
			Assert.Equal(new[] { "print ShowAds" }, Game.Happened());
		}
		Game.Load("endlessMode", soundOff: 1);
		GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(0, 0, 30);
		Game.Frames(1);
		// The last word, the clip name, is cut off because the move varies. No kick sound may be
		// logged.
		Assert.Equal(new[] { "play OpponentLeft", "play OpponentRight" }, Game.Happened().Select(h => h.Substring(0, h.LastIndexOf(' '))));
	}

	[Fact]
	public void RefusedRefillStillClearsTheFlag()
	{
		foreach (var (scene, control, screen) in Races)
			foreach (var (score, counter) in new[] { (999, 0), (1500, 5) })
			{
				Game.Load(scene);
				Game.Set(control, "startGame", true);
				Game.Set(control, "score", score);
				Game.Set(control, "staminaBarCounter", counter);
				Game.Set(control, "emptyStamina", true);
				Game.Frames(1);
				// Both presets are refused and the flag is cleared either way. 999 is below the
				// 1000 that a refill takes in the endless HUD test, and 1500 comes with a counter
				// of 5, where that refill started from 0.
				Assert.Equal((false, score, counter), ((bool)Game.Get(control, "emptyStamina"), (int)Game.Get(control, "score"), (int)Game.Get(control, "staminaBarCounter")));
			}
	}

	[Fact]
	public void EachKnockoutLevelHasOneOpponentFewerFrom6To2()
	{
		foreach (var (scene, control, screen) in Races.Skip(2))
			for (int level = 1; level <= 5; level++)
			{
				Game.Load(scene, level: level);
				// Level 1 gives 6 opponents and level 5 gives 2.
				Assert.Equal(7 - level, screen.GetField("totalOpp").GetValue(Engine.FindComponent(screen)));
			}
	}

	[Fact]
	public void GameOverAdFlagIsRaisedOnGameOvers1_4And7()
	{
		// Reset so the count starts from this test's first game over.
		styleGui.counterGameOver = 0;
		bool[] raised = new bool[7];
		for (int i = 0; i < 7; i++)
		{
			Game.Load("scene");
			PlayerControl.isdead = true;
			Game.Frames(110);
			raised[i] = Game.Happened().Contains("print show add");
		}
		// The flag is raised on game overs 1, 4 and 7, every third one from the first, while the
		// counter counts all seven.
		Assert.Equal(new[] { true, false, false, true, false, false, true }, raised);
		Assert.Equal(7, styleGui.counterGameOver);
	}

	[Fact]
	public void EscapeDoesNothingBeforeTheStartOrAfterDeath()
	{
		foreach (var (scene, control, screen) in Races)
		{
			Game.Load(scene);
			Game.Escape();
			Assert.Equal(("Idle", 1f), (Game.Get(screen, "gameMode"), Time.timeScale));
			Game.Set(control, "startGame", true);
			Game.Set(control, "isdead", true);
			// Escape is checked before the start and again after death; both times gameMode stays
			// Idle and time keeps running.
			Game.Escape();
			Assert.Equal(("Idle", 1f), (Game.Get(screen, "gameMode"), Time.timeScale));
		}
	}
}
