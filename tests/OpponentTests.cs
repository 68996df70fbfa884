/*
 * Checks the opponents in the endless scenes against the rider. Each opponent is found by name
 * with its Opponentendless component, and the rider by its Player tag. The tests place the rider
 * and run frames, then read the log for played clips and the kick sound, or read the opponent's
 * scale and rigidbody.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OpponentTests
{
	static Opponentendless Opponent(string name) { return GameObject.Find(name).GetComponent<Opponentendless>(); }

	static Transform Rider() { return GameObject.FindGameObjectWithTag("Player").transform; }

	[Fact]
	public void RaceClipPlaysOnceACycleAfterTheStart()
	{
		Game.Load("heavybikeGame");
		Game.Frames(3);
		endlessTallguyControl.startGame = true;
		Game.Frames(3);
		// Starting the game alone is not enough, because the race clip waits for
		// handleArrow.start.
		Assert.DoesNotContain("play OpponentLeft race", Game.Happened());
		handleArrow.start = true;
		Game.Frames(5);
		Assert.Equal(new[] { "play OpponentLeft race", "play OpponentRight race" }, Game.Happened());
	}

	[Fact]
	public void RiderBesideAnOpponentGetsAKickOrAPunchRearmedAfterASecond()
	{
		Game.Load("endlessMode");
		// Left of the rider's lane, within the left opponent's ray only.
		Rider().position = new Vector3(-1, 0, 30);
		Game.Frames(1);
		var first = Game.Happened();
		Assert.Single(first, "sound kickSound");
		string move = first.Single(h => h.StartsWith("play "));
		// The move is either the kick or the punch, so the test accepts both and checks the facing
		// that goes with the one played.
		Assert.Contains(move, new[] { "play OpponentLeft attack", "play OpponentLeft punch" });
		// The left opponent kicks facing +x and punches facing -x.
		Assert.Equal(move.EndsWith("attack") ? 1.5f : -1.5f, Opponent("OpponentLeft").transform.localScale.x);
		// No second attack comes in the next 40 frames, but one comes within the 15 after that, so
		// the rearm delay falls between the two counts.
		Game.Frames(40);
		Assert.Empty(Game.Happened());
		Game.Frames(15);
		Assert.Contains("sound kickSound", Game.Happened());

		Game.Load("heavybikeGame");
		Rider().position = new Vector3(1, 0, 31);
		Game.Frames(1);
		move = Game.Happened().Single(h => h.StartsWith("play "));
		// The right opponent mirrors the left one: a kick faces -x and a punch faces +x.
		Assert.Equal(move.EndsWith("attack") ? -1.5f : 1.5f, Opponent("OpponentRight").transform.localScale.x);
	}

	[Fact]
	public void NoAttackOutOfReachOrOnACrashedRiderAndACrashedOpponentIsHeld()
	{
		Game.Load("endlessMode");
		Rider().position = new Vector3(0, 0, 19);
		// At z 19 the rider is out of reach, so these two frames must log nothing.
		Game.Frames(2);
		Rider().position = new Vector3(0, 0, 30);
		Rider().GetComponent<endlessmodeControl>().crash = true;
		Opponent("OpponentRight").crashed = true;
		Opponent("OpponentRight").rigidbody.velocity = new Vector3(0, 0, 9);
		Opponent("OpponentRight").rigidbody.angularVelocity = new Vector3(1, 0, 0);
		Game.Frames(2);
		Assert.Empty(Game.Happened());
		// The crashed opponent's forward velocity and spin are zeroed.
		Assert.Equal(0, Opponent("OpponentRight").rigidbody.velocity.z);
		Assert.Equal(0, Opponent("OpponentRight").rigidbody.angularVelocity.x);
	}

	[Fact]
	public void TutorialLeftOpponentKicksOnRequestThenShowsTheLifebar()
	{
		Game.Load("heavybikeGame", show: 0);
		Rider().position = new Vector3(0, 0, 30);
		Game.Frames(3);
		// In the tutorial an opponent within reach does not attack until oppoAttack is set.
		Assert.Empty(Game.Happened());
		tutorialScript.oppoAttack = true;
		Game.Frames(1);
		Assert.Equal(new[] { "sound kickSound", "play OpponentLeft attack" }, Game.Happened());
		Assert.False(tutorialScript.lifebar);
		Game.Frames(55);
		Assert.True(tutorialScript.lifebar);
		// Within 55 frames of the kick, the lifebar flag is raised and the request is cleared.
		Assert.False(tutorialScript.oppoAttack);

		// In the endless level a collider not tagged Player is known by its root's name.
		Game.Load("endlessMode", show: 0);
		Transform rider = Rider();
		rider.tag = "Untagged";
		rider.position = new Vector3(0, 0, 30);
		tutorialScript.oppoAttack = true;
		Game.Frames(1);
		Assert.Equal(new[] { "sound kickSound", "play OpponentLeft attack" }, Game.Happened());
	}
}
