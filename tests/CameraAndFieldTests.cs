using System;
using UnityEngine;
using Xunit;

public class CameraAndFieldTests
{
	static Transform Camera() { return GameObject.Find("Main Camera").transform; }

	// Where the camera sits: `distance` back from `from` along the view, pitched by Angle at the given yaw.
	static void AssertBehind(Vector3 from, float yaw, float distance)
	{
		double p = 20 * Math.PI / 180, y = yaw * Math.PI / 180;
		Vector3 at = Camera().position;
		Assert.Equal(from.x - Math.Cos(p) * Math.Sin(y) * distance, at.x, 2);
		Assert.Equal(from.y + Math.Sin(p) * distance, at.y, 2);
		Assert.Equal(from.z - Math.Cos(p) * Math.Cos(y) * distance, at.z, 2);
	}

	[Fact]
	public void CameraEasesBehindTheRiderAndTurnsWithReverse()
	{
		Game.Load("endlessMode");
		Transform rider = GameObject.Find(Scenes.Rider).transform;
		rider.position = new Vector3(2, 0, 40);
		rider.eulerAngles = new Vector3(0, 90, 0);
		Game.Frames(1);
		Assert.InRange(Camera().eulerAngles.y, 180.5f, 269.5f);
		Game.Frames(150);
		Assert.Equal(270, Camera().eulerAngles.y, 1);
		Assert.Equal(20, Camera().eulerAngles.x, 2);
		AssertBehind(new Vector3(2, 3, 40), 270, 5);

		MotorCamera.reverse = true;
		Game.Frames(150);
		Assert.Equal(90, Camera().eulerAngles.y, 1);
		AssertBehind(new Vector3(2, 3, 40), 90, 5);

		// A new scene starts facing away from the heading again.
		Game.Load("endlessMode");
		Game.Frames(50);
		Assert.Equal(180, Camera().eulerAngles.y, 1);
	}

	[Fact]
	public void WallOnTheLineOfSightPullsTheCameraIn()
	{
		Game.Load("heavybikeGame");
		Game.Frames(5);
		// The camera looks back along +z from 3 above the rider; a wall 2 along z is hit at 2 / cos 20 less its half depth.
		GameObject.Find("Wall").transform.position = new Vector3(0, 3, 2.25f);
		Game.Frames(1);
		AssertBehind(new Vector3(0, 3, 0), 180, 2 / (float)Math.Cos(20 * Math.PI / 180));
	}

	[Fact]
	public void Bip01TargetIsFollowedAt3Point5WithNoLift()
	{
		Game.Load("scene");
		MotorCamera chase = Camera().GetComponent<MotorCamera>();
		chase.target = new GameObject("Bip01 Pelvis").transform;
		chase.target.position = new Vector3(1, 1, 1);
		Game.Frames(2);
		Assert.Equal(3.5f, chase.distance);
		AssertBehind(new Vector3(1, 1, 1), 180, 3.5f);
	}

	[Fact]
	public void KnockoutLevelHidesBikesFromBike5DownAndKeepsBike1()
	{
		for (int level = 1; level <= 5; level++)
		{
			Game.Load(level % 2 == 0 ? "scene" : "heavyBike", level: level);
			for (int bike = 1; bike <= 5; bike++)
				Assert.Equal(bike <= 6 - level, Engine.FindAny("bike" + bike).active);
		}
	}
}
