/*
 * Plays the prototype scene and the shared effects through Game, checking the text from Look(),
 * objects found by name, and PlayerPrefs. The first test is one long session in which each step
 * relies on the state the previous step left: start, distance and timer, difficulty, stage fade,
 * game over and retry, then a restart. The second test starts a regular run and times the splash's
 * removal, the popups' fade and delayed zoom, and the boat's return to float height.
 */
using UnityEngine;
using Xunit;

/// <summary>The first prototype scene, and the effects: self-removal, fading, zooming and floating.</summary>
public class PrototypeAndEffectsTests : PlayedTest
{
	[Fact]
	public void ThePrototypeStartsCountsDistanceFadesStagesSpawnsObstaclesEndsAndRestarts()
	{
		var game = new Game(prototype: true);
		Assert.Contains("button \"Start Game\"", game.Look());
		Assert.NotNull(GameObject.Find("EasyBox(Clone)"));
		// Out of the boat's lane, the barrel is removed only once it falls behind the camera.
		GameObject barrel = GameObject.Find("EasyBarrel(Clone)");
		barrel.transform.position = new Vector3(-8, 1, 40);
		game.Play("click Start Game", "wait 5");
		Assert.Contains("button \"Restart Game\"", game.Look());
		Assert.Contains("label \"60.00\"", game.Look());
		Assert.True(int.Parse(Game.Get<GUIText>("Distance").text) > 10);
		// This uses == rather than Assert.Null because Unity's overloaded equality reports a
		// destroyed object as null, while the C# reference itself stays set.
		Assert.True(barrel == null);

		ObstacleCreation creation = Game.Get<ObstacleCreation>("ObstacleCreation");
		// After two changes the mode reads HARD while the active set is still named "Medium", and
		// both values are pinned.
		game.Play("send ObstacleCreation changeDifficulty", "send ObstacleCreation changeDifficulty");
		Assert.Equal(ObstacleCreation.mode.HARD, creation.currentMode);
		Assert.Equal("Medium", creation.currentSets.name);

		LevelGeneration stages = Game.Get<LevelGeneration>("LevelGeneration");
		Assert.True(stages.TuitorialPatterns[0].activeSelf);
		float z = Game.Boat.position.z;
		game.Play("send LevelGeneration fadeOut", "wait 3");
		Assert.True(stages.NaturalPatterns[0].activeSelf);
		Assert.False(stages.TuitorialPatterns[0].activeSelf);
		Assert.True(Game.Boat.position.z < z);

		// Health 0 ends the run once: explosion, popup, then the game-over screen.
		int coins = Game.Get<ObstaclesCollisions>("Collisioncheck").Coins;
		Game.Health = 0;
		string output = game.Play("wait 3");
		// Splitting on the sound line and subtracting one counts how often it occurs, so the
		// explosion may sound only once in the three seconds.
		Assert.Equal(1, output.Split("sound: BoatExplosion").Length - 1);
		Assert.Contains("GameOverScreen", output);
		Assert.Contains("[GRetry]", game.Look());
		Assert.Equal(coins, PlayerPrefs.GetInt("BoatTotalCoins"));
		game.Play("click GRetry", "wait 0.5");
		Assert.Contains("[PauseButton]", game.Look());
		Assert.Equal(100, Game.Health);

		game.Play("click Restart Game", "wait 1");
		Assert.Contains("button \"Start Game\"", game.Look());
		Assert.DoesNotContain("[PauseButton]", game.Look());
	}

	[Fact]
	public void EffectsRemoveThemselvesPopupsFadeAndZoomAndTheBoatFloats()
	{
		var game = new Game();
		game.StartRun();
		game.Play("mouse down", "wait 0.5", "mouse up");
		Assert.NotNull(GameObject.Find("WaterSplash(Clone)"));
		game.Play("wait 1.1");
		Assert.Null(GameObject.Find("WaterSplash(Clone)"));

		Game.Health = 20;
		Game.Levels.levelovercondition = true;
		game.FinishLevel();
		GUITexture fading = Game.Get<GUITexture>("LowHealthPopup(Clone)");
		Transform zooming = GameObject.Find("LevelClear(Clone)").transform;
		Vector3 scale = zooming.localScale;
		// The scale is unchanged after 0.5 s but changed after 1.5 s, so the zoom starts only
		// after a delay somewhere in that span.
		game.Play("wait 0.5");
		Assert.Equal(scale, zooming.localScale);
		game.Play("wait 1");
		Assert.True(fading.color.a < 1);
		Assert.NotEqual(scale, zooming.localScale);

		Transform boat = Game.Boat;
		boat.position = new Vector3(boat.position.x, -0.5f, boat.position.z);
		game.Play("wait 10");
		// After being sunk to y -0.5, the boat must climb back within 10 s into a band from 0.35
		// to 0.65.
		Assert.InRange(boat.position.y, 0.35f, 0.65f);
	}
}
