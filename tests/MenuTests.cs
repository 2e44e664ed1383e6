/*
 * Each test builds a Game, which wipes the saved prefs and launches level 0, then types commands
 * through Game.Play and checks the console output of those commands, the Look listing of the
 * screen (a bracketed name is a clickable item) and PlayerPrefs. A new Game with keepPrefs: true
 * plays a relaunch on the same device: the player's static scene is rebuilt and the prefs file is
 * read again, so only the latest Game is live. PlayedTest fails any test in which a script printed
 * an exception.
 */
using UnityEngine;
using Xunit;

/// <summary>The menus: launch, settings, stats, coins, ads, Game Center and the native messages.</summary>
public class MenuTests : PlayedTest
{
	[Fact]
	public void LaunchShowsTheMenuSavesFirstRunDefaultsAndPlaysMenuMusic()
	{
		var game = new Game();
		game.Play("wait 1");
		Assert.Contains("launchScreen", game.All);
		Assert.Contains("[Play]", game.Look());
		Assert.Contains("native: Initialize", game.All);
		Assert.Contains("sound: MenuMusic", game.All);
		Assert.Equal(350, PlayerPrefs.GetInt("BoatRemainingBullets"));
		Assert.Equal("SFXOn", PlayerPrefs.GetString("BoatSFX"));
		Assert.Equal("0", PlayerPrefs.GetString("lifescore"));

		// The defaults are written once per device: a later launch keeps what was saved since.
		PlayerPrefs.SetInt("BoatRemainingBullets", 12);
		// Launch reads the prefs file again and Game.Bullets reads the guns' bulletsLeft, so the
		// saved 12 must reach both the store and the running script.
		new Game(keepPrefs: true);
		Assert.Equal(12, PlayerPrefs.GetInt("BoatRemainingBullets"));
		Assert.Equal(12, Game.Bullets);
	}

	[Fact]
	public void SettingsSwitchMusicAndEffectsAndStoreThem()
	{
		var game = new Game();
		game.Play("wait 1", "click Settings", "wait 0.5", "click MusicOff", "click SFXOff");
		Assert.Equal("MusicOff", PlayerPrefs.GetString("boatMusic"));
		Assert.False(SoundManager.MusicCondition);
		Assert.False(SoundManager.SfxCondition);
		// Play returns only the output of its own commands, so this checks that closing the
		// settings plays no click once effects are off.
		Assert.DoesNotContain("sound: ButtonClick", game.Play("click Close", "wait 0.5"));
		Assert.Contains("[Play]", game.Look());

		new Game(keepPrefs: true);
		Assert.False(SoundManager.SfxCondition);
		string output = new Game(keepPrefs: true).Play("wait 1", "click Settings", "wait 0.5", "click SFXOn", "click MusicOn");
		Assert.True(SoundManager.SfxCondition);
		Assert.Contains("sound: MenuMusic", output);
	}

	[Fact]
	public void MoreCoinsShowsTheBannerAndBackHidesIt()
	{
		var game = new Game();
		string output = game.Play("wait 1", "click GearButton", "wait 0.5", "click MoreCoins", "wait 0.5");
		Assert.Contains("native: Show_Banner_Bottom_Ads", output);
		Assert.Contains("CoinPackList", game.Look());
		output = game.Play("click BackFromCoinsButton", "wait 0.5");
		Assert.Contains("native: Hide_Banner_Ads", output);
		Assert.Contains("[BuyBullet]", game.Look());
		Assert.DoesNotContain("CoinPackList", game.Look());
		Assert.Contains("CoinsAvailable: 0", game.Look());
	}

	[Fact]
	public void RemoveAdsIsAnsweredUnpaidAndTheButtonStays()
	{
		var game = new Game();
		string output = game.Play("wait 1", "click RemoveAdsButton", "wait 0.5");
		Assert.Contains("native: InAppNonConsumable 1", output);
		Assert.Contains("Data Received...false", output);
		Assert.Contains("[RemoveAdsButton]", game.Look());
		Assert.False(PlayerPrefs.HasKey("RemoveAdds"));
	}

	[Fact]
	public void APaidRemoveAdsHidesTheButtonForGood()
	{
		var game = new Game();
		// Set after the Game is built, because its constructor puts the purchase answer back to
		// "false".
		ExternalInterfaceHandler.purchaseAnswer = "true";
		game.Play("wait 1", "click RemoveAdsButton", "wait 0.5");
		Assert.DoesNotContain("[RemoveAdsButton]", game.Look());
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAdds"));
		game = new Game(keepPrefs: true);
		game.Play("wait 1");
		Assert.DoesNotContain("[RemoveAdsButton]", game.Look());
	}

	[Fact]
	public void GameCenterShowsScoresAndTheBackKeyQuits()
	{
		var game = new Game();
		Assert.Contains("native: Show_Score", game.Play("wait 1", "click GameCenter"));
		Assert.False(UnityPlayer.HasQuit);
		game.Play("key Escape");
		Assert.True(UnityPlayer.HasQuit);
	}

	[Fact]
	public void NativeMessagesResetStatsAddCoinsRestoreCheckPointsAndTurnGuns()
	{
		var game = new Game();
		game.Play("wait 1");
		Game.Get<StatsManager>("StatsManager").lifetotalscore = 900;
		// send passes text arguments, which Send converts to each parameter's type with the
		// invariant culture; from fresh prefs the two packs must add up to 2500 coins.
		game.Play("send Mainmenu(Clone) xcodeMsgReset x", "send ShopManager AddCoins 2", "send ShopManager AddCoins 9");
		Assert.Equal("0", PlayerPrefs.GetString("lifescore"));
		Assert.Equal(2500, PlayerPrefs.GetInt("BoatTotalCoins"));

		game.StartRun();
		game.Play("wait 2");
		// With the collision script's boatposition at 40, restoring checkpoint 3 must set the
		// level count to 3 and put the boat at z 40, compared to one decimal place.
		Game.Get<ObstaclesCollisions>("Collisioncheck").boatposition = 40;
		game.Play("send ResetManager RestoreCheckPoint 3");
		Assert.Equal(3, Game.Levels.Levelcount);
		Assert.Equal(40, Game.Boat.position.z, 1);
		float pitch = GameObject.Find("Gun001").transform.eulerAngles.x;
		game.Play("send PlayerBoat GunRotation 30 2");
		Assert.Equal(pitch + 1, GameObject.Find("Gun001").transform.eulerAngles.x, 2);
		// With no argument, Send fills each missing parameter from its default value, so this
		// shows what the default does; the trailing newline rules out a longer call name that only
		// starts the same way.
		Assert.Contains("native: Show_FullScreen_Ads\n", game.Play("send ResetManager OnFullAds"));
		Assert.Contains("native: Hide_FullScreen_Ads", game.Play("send ResetManager OnFullAds false"));
	}

	[Fact]
	public void StatsShowTheLastRunAndLifetimeFiguresAfterARelaunch()
	{
		var game = new Game();
		game.StartRun();
		// Firing for 2 s earns a score, and zero health ends the run, so after 3 s the results
		// screen lists Distance1 and TotaslScore1.
		game.Play("mouse down", "wait 2", "mouse up");
		Game.Health = 0;
		game.Play("wait 3");
		string look = game.Look();
		string distance = Line(look, "Distance1");
		string score = Line(look, "TotaslScore1");
		game.Play("click GHome", "wait 0.5");

		// After a single run, the last-run and lifetime figures on the stats screen must both
		// equal that run's, and the score must not be "0".
		game = new Game(keepPrefs: true);
		game.Play("wait 1", "click Statsbutton", "wait 0.5");
		look = game.Look();
		Assert.Equal(distance, Line(look, "DistanceCovered1"));
		Assert.Equal(distance, Line(look, "LifeDistanceCovered1"));
		Assert.Equal(score, Line(look, "HighestScore1"));
		Assert.Equal(score, Line(look, "LifeHighScore1"));
		Assert.NotEqual("0", score);
		game.Play("click Stats", "wait 0.5");
		Assert.Contains("[Play]", game.Look());
		Assert.Null(GameObject.Find("StatsScrollSubScreenManager(Clone)"));
	}

	static string Line(string look, string name)
	{
		// Returns the text after "name: " on the first Look line that starts with it, or null when
		// there is no such line.
		foreach (string line in look.Split('\n'))
			if (line.StartsWith(name + ": ")) return line.Substring(name.Length + 2);
		return null;
	}
}
