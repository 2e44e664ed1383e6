/*
 * Plays whole runs through Game and checks level progression, tunnel speed, time budgets, the
 * countdown, pause, confirmation dialogs and game-over bookkeeping. Each test builds a fresh Game
 * and calls StartRun, then alternates scripted input with checks on Look() text, named objects,
 * Game.Levels fields and PlayerPrefs. Fields such as levelovercondition, checkTime, timer and
 * Health are set directly to reach a state without playing up to it.
 */
using UnityEngine;
using Xunit;

/// <summary>How a run goes on and ends: levels, the countdown, pause, confirmations and game over.</summary>
public class RunTests : PlayedTest
{
	[Fact]
	public void LevelsRecycleSceneryAndWaterChangeThemeAndShowTheLevelClearPopup()
	{
		var game = new Game();
		game.StartRun();
		Transform water1 = GameObject.Find("Water1").transform;
		// A single frame with the boat at z 261 is enough for Water1 to jump ahead to z 600. The
		// third argument rounds both values to one decimal place before comparing.
		Game.Boat.position = new Vector3(0, Game.Boat.position.y, 261);
		game.Play("frames 1");
		Assert.Equal(600, water1.position.z, 1);
		// The level's last piece brings the end scenery up.
		Assert.Equal(700, GameObject.Find("EndScenario").transform.position.z, 1);

		// A run starts at level 2, as the game-over retry test shows, so this finish makes
		// Levelcount 3.
		Game.Levels.levelovercondition = true;
		game.FinishLevel();
		Assert.Equal(3, Game.Levels.Levelcount);
		// Scenery is placed from refPoint: Env3 lands 100 behind it and Env1 lands 300 ahead of
		// it.
		Assert.Equal(Game.Levels.refPoint.z - 100, GameObject.Find("Env3").transform.position.z, 1);
		Assert.Equal(Game.Levels.refPoint.z + 300, GameObject.Find("Env1").transform.position.z, 1);
		Assert.Equal("2", Game.Get<GUIText>("LevelCount1").text);
		// The theme is ice at level 3 and sand at level 4. At levels 5 to 7, exactly one of
		// natural, ice or sand must be active and the tutorial off. After that, randomlevel is
		// set.
		Assert.True(Game.Levels.IcePatterns[0].activeSelf);
		Assert.False(Game.Levels.NaturalPatterns[0].activeSelf);
		game.FinishLevel();
		Assert.True(Game.Levels.SandPatterns[0].activeSelf);
		for (int level = 5; level <= 7; level++)
		{
			game.FinishLevel();
			Assert.False(Game.Levels.TuitorialPatterns[0].activeSelf);
			Assert.Equal(1, (Game.Levels.NaturalPatterns[0].activeSelf ? 1 : 0) + (Game.Levels.IcePatterns[0].activeSelf ? 1 : 0) + (Game.Levels.SandPatterns[0].activeSelf ? 1 : 0));
		}
		Assert.True(Game.Levels.randomlevel);
	}

	[Fact]
	public void TheTunnelSpeedsTheBoatUpAndItsExitRestoresSpeedAndStartsTheClock()
	{
		var game = new Game();
		game.StartRun();
		foreach (GameObject pattern in Game.Levels.NaturalPatterns) pattern.SetActiveRecursively(false);
		// One frame at z 201 followed by a jump to z 540 puts the boat in the tunnel. Inside it,
		// maxSpeed is 50, Checkside is on and the clock is stopped.
		Game.Boat.position = new Vector3(0, Game.Boat.position.y, 201);
		game.Play("frames 1");
		Game.Boat.position = new Vector3(0, Game.Boat.position.y, 540);
		game.Play("wait 1");
		BoatControling boat = Game.Get<BoatControling>("PlayerBoat");
		Assert.Equal(50, boat.maxSpeed);
		Assert.True(boat.Checkside);
		Assert.False(Game.Levels.checkTime);
		game.Play("wait 5");
		// Level 3 on, each tunnel adds 5 to the speed it restores.
		Assert.Equal(3, Game.Levels.Levelcount);
		Assert.Equal(20, boat.maxSpeed);
		Assert.False(boat.Checkside);
		Assert.True(Game.Levels.checkTime);
		// The pattern needs two digits with a non-zero first digit, so between 10 and 99 seconds
		// remain.
		Assert.Matches("TimeRemain: [1-9][0-9]", game.Look());
		Assert.InRange(Game.Levels.countdown, Game.Levels.counttime - 5, Game.Levels.counttime);
	}

	[Fact]
	public void TimeBudgetsFollowTheLevelAndNeverFallBelowTwentySeconds()
	{
		var game = new Game();
		game.StartRun();
		// With the clock stopped and countdown held at 10, each counttime equals 10 plus that
		// level's budget. The six finishes cover levels 3 to 8, so 32 belongs to level 3 and the
		// floor of 20 is first reached at level 7.
		Game.Levels.checkTime = false;
		Game.Levels.countdown = 10;
		float[] budgets = { 32, 25, 23, 21, 20, 20 };
		foreach (float budget in budgets)
		{
			game.FinishLevel();
			Assert.Equal(10 + budget, Game.Levels.counttime);
		}
	}

	[Fact]
	public void TheCountdownLeavesPausesOutAndTimeUpEndsTheRun()
	{
		var game = new Game();
		game.StartRun();
		game.Play("wait 10");
		Assert.InRange(Game.Levels.countdown, 34, 35.5f);
		// Five paused seconds leave countdown in the same range, so time spent paused is not
		// counted.
		game.Play("click PauseButton", "wait 5", "click Resume", "frames 1");
		Assert.InRange(Game.Levels.countdown, 34, 35.5f);
		// Pulling timer back by 35.5 s, more than countdown has left, makes time run out on the
		// next frame.
		Game.Levels.timer -= 35.5f;
		game.Play("frames 1");
		Assert.NotNull(GameObject.Find("TimeUpPopup(Clone)"));
		Assert.False(Game.Get<BoatControling>("PlayerBoat").enabled);
		game.Play("wait 2.5");
		Assert.Contains("[GRetry]", game.Look());
	}

	[Fact]
	public void GameOverExplodesShowsTheScoreSavesCoinsAndBulletsAndSendsTheScore()
	{
		var game = new Game();
		game.StartRun();
		game.Play("mouse down", "wait 3", "mouse up");
		// The score is distance × 10, plus 100 per unit of extratimeadded, plus 100 per destroyed
		// obstacle. For example, distance 120, extratimeadded 3 and 2 obstacles give 1200 + 300 +
		// 200 = 1700.
		Game.Levels.extratimeadded = 3;
		Game.Health = 0;
		string output = game.Play("frames 1");
		Assert.Contains("sound: BoatExplosion", output);
		Assert.NotNull(GameObject.Find("GameOverPopup(Clone)"));
		Assert.Null(GameObject.Find("PauseButton"));
		output = game.Play("wait 2.5");
		int distance = Mathf.FloorToInt(Game.Get<BoatControling>("PlayerBoat").DistanceCovered);
		int obstacles = Game.Get<GunControlling>("Guns").obstaclesDestroyed;
		int score = distance * 10 + 300 + obstacles * 100;
		Assert.True(obstacles > 0);
		Assert.Equal(score.ToString(), Game.Get<GUIText>("TotaslScore1").text);
		Assert.Equal(distance.ToString(), Game.Get<GUIText>("Distance1").text);
		Assert.Contains("native: Send_Score " + score, output);
		Assert.Contains("native: Show_FullScreen_Ads 3", output);
		int coins = Game.Get<ObstaclesCollisions>("Collisioncheck").Coins;
		Assert.Equal(coins.ToString(), Game.Get<GUIText>("TotaslCoinsCollected").text);
		Assert.Equal(coins, PlayerPrefs.GetInt("BoatTotalCoins"));
		Assert.Equal(Game.Bullets, PlayerPrefs.GetInt("BoatRemainingBullets"));
		Assert.True(Game.Bullets < 350);
		Assert.Equal(score, Game.Get<StatsManager>("StatsManager").lifetotalscore);

		// A second run adds to the lifetime sums.
		game.Play("click GRetry", "wait 2");
		Game.Health = 0;
		game.Play("wait 2.5");
		Assert.Equal(score + int.Parse(Game.Get<GUIText>("TotaslScore1").text), Game.Get<StatsManager>("StatsManager").lifetotalscore);
	}

	[Fact]
	public void PauseAndResumeByButtonAndBackKeySavingTheBullets()
	{
		var game = new Game();
		game.StartRun();
		// After a second of firing, pausing stores the remaining bullets. While paused, the boat's
		// z holds to one decimal place; a resumed second moves it more than 5 units.
		string output = game.Play("mouse down", "wait 1", "mouse up", "click PauseButton", "wait 0.5");
		Assert.Contains("[Resume]", game.Look());
		Assert.Contains("native: Show_FullScreen_Ads 2", output);
		Assert.Equal(Game.Bullets, PlayerPrefs.GetInt("BoatRemainingBullets"));
		Assert.True(Game.Bullets < 350);
		float z = Game.Boat.position.z;
		game.Play("wait 1");
		Assert.Equal(z, Game.Boat.position.z, 1);
		game.Play("click Resume", "wait 1");
		Assert.True(Game.Boat.position.z > z + 5);
		game.Play("key Escape", "wait 0.5");
		Assert.Contains("[Resume]", game.Look());
		game.Play("key Escape", "wait 0.5");
		Assert.Contains("[PauseButton]", game.Look());
	}

	[Fact]
	public void RetryAndHomeAskFirstAndFollowTheAnswer()
	{
		var game = new Game();
		game.StartRun();
		game.Play("wait 3", "click PauseButton", "wait 0.5", "click Retry", "wait 0.5");
		Assert.Contains("[Yes]", game.Look());
		// While the Yes/No question is open, Resume leaves the pause menu up; only No closes the
		// question.
		game.Play("click Resume");
		Assert.Contains("[Resume]", game.Look());
		game.Play("click No", "wait 0.5");
		Assert.DoesNotContain("[No]", game.Look());
		// Yes restarts the run, with health back at 100 and the boat between z 0 and 10.
		game.Play("click Retry", "wait 0.5", "click Yes", "wait 0.5");
		Assert.Contains("[PauseButton]", game.Look());
		Assert.Equal(100, Game.Health);
		Assert.InRange(Game.Boat.position.z, 0, 10);

		game.Play("click PauseButton", "wait 0.5", "click Home", "wait 0.5", "click NoHome", "wait 0.5");
		Assert.DoesNotContain("[YesHome]", game.Look());
		Assert.Contains("[Resume]", game.Look());
		game.Play("click Home", "wait 0.5", "click YesHome", "wait 0.5");
		Assert.Contains("[Play]", game.Look());
		Assert.Contains("MainBackGround", game.Look());
	}

	[Fact]
	public void GameOverButtonsGoHomeRetryOrReplayTheTutorial()
	{
		var game = new Game();
		game.StartRun();
		Game.Health = 0;
		game.Play("wait 3", "click GRetry", "wait 1");
		Assert.Contains("[PauseButton]", game.Look());
		// GRetry restarts a normal run at level 2 with boat control back on. After a tutorial run
		// it restarts at level 1 with the "Basic:" text shown.
		Assert.Equal(2, Game.Levels.Levelcount);
		Assert.True(Game.Get<BoatControling>("PlayerBoat").enabled);
		Game.Health = 0;
		game.Play("wait 3", "click GHome", "wait 0.5");
		Assert.Contains("[Play]", game.Look());

		game.StartRun(tutorial: true);
		Game.Health = 0;
		game.Play("wait 3", "click GRetry", "wait 1");
		Assert.Equal(1, Game.Levels.Levelcount);
		Assert.Contains("Basic:", game.Look());
		Game.Health = 0;
		game.Play("wait 3", "key Escape", "wait 0.5");
		Assert.Contains("[Play]", game.Look());
	}
}
