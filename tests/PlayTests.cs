/*
 * Each test starts from a fresh Game and mostly enters a run through StartRun, which clicks
 * through the menu, the tutorial choice and TapToStart. It then drives the boat with axis, tilt
 * and mouse commands and reads state straight from scene objects through Game's helpers. To reach
 * a case quickly, tests also set health, bullets, the level timer or positions directly and play a
 * few frames so the scripts react.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>A run: starting, the tutorial, steering, shooting, collisions, the HUD and its warnings.</summary>
public class PlayTests : PlayedTest
{
	[Fact]
	public void PlayAsksForTheTutorialLoadsAndStartsOnTap()
	{
		var game = new Game();
		game.Play("wait 1", "click Play", "wait 0.5");
		Assert.Contains("[YesTutorial]", game.Look());
		game.Play("click NoTutorial", "wait 2");
		// The loading texture must be named Loading1, 2 or 3, and TapToStart must appear after 2 s
		// but by 3.2 s from the choice, the same 3.2 s StartRun waits.
		Assert.Matches("LoadText <Loading[123]>", game.Look());
		Assert.DoesNotContain("[TapToStart]", game.Look());
		game.Play("wait 1.2");
		Assert.Contains("[TapToStart]", game.Look());
		string output = game.Play("click TapToStart", "wait 1");
		Assert.Contains("sound: GameMusic", output);
		Assert.Contains("Health: 100", game.Look());
		Assert.Equal(2, Game.Levels.Levelcount);
		Assert.InRange(Game.Boat.position.z, 5, 20);
	}

	[Fact]
	public void TheTutorialShowsItsTipsInOrderAndEndsAtTheFirstTunnel()
	{
		var game = new Game();
		game.StartRun(tutorial: true);
		Assert.Contains("Basic:", game.Look());
		game.Play("wait 2.5");
		Assert.Contains("Tip1:", game.Look());
		game.Play("wait 5");
		Assert.Contains("Tip2:", game.Look());
		game.Play("wait 7");
		Assert.Contains("Tip3:", game.Look());
		game.Play("wait 8");
		Assert.DoesNotContain("Tip3:", game.Look());
		Game.Health = 100;
		game.Play("wait 8");
		Assert.Contains("[TutorialFinish]", game.Look());
		// At the tunnel the boat's steering is off; clicking TutorialFinish must carry the boat on
		// more than 5 units within a second and remove the tutorial sub-screen.
		Assert.False(Game.Get<BoatControling>("PlayerBoat").enabled);
		float z = Game.Boat.position.z;
		game.Play("click TutorialFinish", "wait 1");
		Assert.True(Game.Boat.position.z > z + 5);
		Assert.Null(GameObject.Find("SubscreenManagerForTutorial(Clone)"));
	}

	[Fact]
	public void TheAxisSteersTheBoatWithinTheLaneLimits()
	{
		var game = new Game();
		game.StartRun();
		game.Play("axis Horizontal 1", "wait 0.3");
		Assert.InRange(Game.Boat.eulerAngles.y, 5, 90);
		game.Play("wait 2");
		// Held right, the boat must stop at x 5.5, and held left at -5, so the limits are not
		// symmetric; precision 2 compares to two decimal places.
		Assert.Equal(5.5f, Game.Boat.position.x, 2);
		game.Play("axis Horizontal -1", "wait 4");
		Assert.Equal(-5f, Game.Boat.position.x, 2);
		// In a tunnel the lane narrows.
		Game.Get<BoatControling>("PlayerBoat").Checkside = true;
		game.Play("frames 1");
		Assert.Equal(-3.5f, Game.Boat.position.x, 2);
	}

	[Fact]
	public void OnPhonesTiltSteersTheBoat()
	{
		// Launch parses this variable into Application.platform, and the finally clears it so
		// later tests get LinuxPlayer again. On Android the axis must not pull the boat back to
		// the left.
		Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
		try
		{
			var game = new Game();
			game.StartRun();
			game.Play("tilt 0.8", "wait 1");
			Assert.True(Game.Boat.position.x > 1);
			game.Play("axis Horizontal -1", "wait 0.5");
			Assert.True(Game.Boat.position.x > 1);
		}
		finally { Environment.SetEnvironmentVariable("UNITY_PLATFORM", null); }
	}

	[Fact]
	public void HoldingTheButtonShootsThroughTheCrosshair()
	{
		var game = new Game();
		game.StartRun();
		string output = game.Play("mouse down", "wait 1.5");
		Assert.True(Game.Get<Renderer>("MuzzleFlash1").enabled);
		Assert.NotNull(GameObject.Find("WaterSplash(Clone)"));
		output += game.Play("mouse up", "frames 1");
		Assert.False(Game.Get<Renderer>("MuzzleFlash1").enabled);
		Assert.InRange(Game.Bullets, 320, 340);
		Assert.Equal(1, Game.Get<GunControlling>("Guns").obstaclesDestroyed);
		Assert.Contains("sound: Explosion", output);
		Assert.Equal(100, Game.Health);

		Game.Bullets = 0;
		Game.Get<GunControlling>("Guns").checkbullet = false;
		output = game.Play("mouse down", "frames 1", "mouse up");
		Assert.Contains("sound: EmptyClick", output);
		Assert.DoesNotContain("sound: GunShot", output);
	}

	[Fact]
	public void TheCameraAndCrosshairFollowTheBoatAndTheViewScalesWithTheScreen()
	{
		var game = new Game();
		game.StartRun();
		game.Play("wait 2");
		Transform camera = GameObject.Find("Main Camera").transform;
		Assert.Equal(Game.Boat.position.z - 10, camera.position.z, 0);
		game.Play("axis Horizontal 1", "wait 1");
		Assert.InRange(camera.eulerAngles.y, 1, 90);
		Assert.Contains("draw Crosshair", game.Look());
		// The crosshair's ray meets the water ahead of the boat, on its heading.
		Ray ray = Game.Get<Camera>("Main Camera").ScreenPointToRay(Game.Get<Crosshair>("Main Camera").firepos);
		// GetPoint at -origin.y / direction.y is where the ray meets the plane y = 0: a ray from
		// height 10 that falls 0.25 per unit meets it 40 units out. A dot product of at least 0.9
		// keeps the point within about 26 degrees of the boat's heading.
		Vector3 ahead = ray.GetPoint(-ray.origin.y / ray.direction.y) - Game.Boat.position;
		Assert.InRange(ahead.magnitude, 20, 60);
		Assert.InRange(Vector3.Dot(ahead.normalized, Game.Boat.forward), 0.9f, 1);
		Rect viewport = Game.Get<Camera>("Main Camera").rect;
		// Both values scale by 640 / 550: the viewport width is 735 × 1.1636 / 960 ≈ 0.891 of the
		// screen, and the distance text's offset is about 23.27 pixels.
		Assert.Equal(735 * (640f / 550) / 960, viewport.width, 3);
		Assert.Equal(20 * (640f / 550), Game.Get<GUIText>("Distance").pixelOffset.x, 2);
	}

	[Fact]
	public void WoodHurtsAndSlowsCoinsCountPlasticBreaksRocksSlowAndWallsEndTheRun()
	{
		var game = new Game();
		game.StartRun();
		string output = game.Play("wait 2");
		Assert.Contains("sound: WoodHit", output);
		Assert.Equal(95, Game.Health);
		Assert.InRange(Game.Get<BoatControling>("PlayerBoat").Requiredspeed, 5, 14);
		game.Play("wait 2");
		Assert.Equal(2, Game.Get<ObstaclesCollisions>("Collisioncheck").Coins);
		Transform plastic = Game.Levels.NaturalPatterns[2].transform.GetChild(8);
		Game.Boat.position = new Vector3(0, Game.Boat.position.y, plastic.position.z - 5);
		game.Play("wait 1");
		Assert.True(plastic == null);

		Game.Boat.position = new Vector3(-3.5f, Game.Boat.position.y, Game.Levels.NaturalPatterns[1].transform.position.z - 6);
		float slowest = 100;
		for (int i = 0; i < 30; i++)
		{
			game.Play("frames 1");
			slowest = Math.Min(slowest, Game.Get<BoatControling>("PlayerBoat").Requiredspeed);
		}
		// Aimed at x -3.5, 6 units before pattern 1, the boat's slowest speed over 30 frames must
		// fall between 5 and 5.9.
		Assert.InRange(slowest, 5, 5.9f);

		// The end wall goes 160 units ahead and 3.5 to the side of the boat, and the boat then
		// moves to x 5; within a second the run must end at zero health.
		GameObject.Find("EndScenario").transform.position = Game.Boat.position + new Vector3(3.5f, 0, 160);
		Game.Boat.position = new Vector3(5, Game.Boat.position.y, Game.Boat.position.z);
		output = game.Play("wait 1");
		Assert.Equal(0, Game.Health);
		Assert.Contains("sound: BoatExplosion", output);
	}

	[Fact]
	public void TheHudShowsTheRunAndItsBackgroundFollowsTheHealthBand()
	{
		var game = new Game();
		game.StartRun();
		game.Play("wait 1");
		string look = game.Look();
		Assert.Contains("Health: 100", look);
		Assert.Contains("Bullet: 350", look);
		Assert.Contains("Speed: 54", look);
		Assert.Contains("HUDBackGround <HUDHealthy>", look);
		Assert.DoesNotContain("TimeRemain:", look);
		Assert.Matches("Distance: [1-9][0-9]", look);

		string[] bands = { "HUDHealthy", "HUDCracked", "HUDBroken", "HUDShattered" };
		int[] health = { 80, 60, 40, 20 };
		for (int i = 0; i < 4; i++)
		{
			Game.Health = health[i];
			string output = game.Play("frames 2");
			Assert.Contains("HUDBackGround <" + bands[i] + ">", game.Look());
			// Splitting on the sound line gives one piece more than its count: the drop to 80
			// keeps HUDHealthy and breaks no glass, and each later drop of 20 breaks it exactly
			// once.
			Assert.Equal(i == 0 ? 0 : 1, output.Split("sound: GlassBreak").Length - 1);
		}
		// A band's edge belongs to the lower band.
		Game.Health = 51;
		game.Play("frames 1");
		Assert.Contains("HUDBackGround <HUDBroken>", game.Look());
	}

	[Fact]
	public void WarningsComeForLowHealthLowAmmoCriticalDamageAndHurryUp()
	{
		var game = new Game();
		game.StartRun();
		Game.Health = 25;
		game.Play("frames 1");
		Assert.NotNull(GameObject.Find("LowHealthPopup(Clone)"));
		Game.Health = 30;
		game.Play("frames 1");
		Assert.Null(GameObject.Find("LowHealthPopup(Clone)"));
		Game.Health = 25;
		game.Play("frames 1");
		// The low-health popup comes at 25 and closes at 30, and it must not come back when health
		// drops to 25 again.
		Assert.Null(GameObject.Find("LowHealthPopup(Clone)"));
		Game.Health = 10;
		game.Play("frames 1");
		Assert.NotNull(GameObject.Find("DamageCriticalPopup(Clone)"));
		Game.Bullets = 15;
		game.Play("frames 1");
		Assert.NotNull(GameObject.Find("LowAmmoPopup(Clone)"));
		Game.Bullets = 16;
		game.Play("frames 1");
		Assert.Null(GameObject.Find("LowAmmoPopup(Clone)"));

		// Taking 36 off the level timer must bring the hurry-up popup and its sound on the next
		// frame.
		Game.Levels.timer -= 36;
		string output = game.Play("frames 1");
		Assert.NotNull(GameObject.Find("HurryUpPopup(Clone)"));
		Assert.Contains("sound: TimeIndication", output);
	}
}
