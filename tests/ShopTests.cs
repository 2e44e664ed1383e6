/*
 * Opens the gear shop from the menu, pause and game over, and checks each purchase against the
 * coin balance in PlayerPrefs and against the bullets and health on Game. Prices show through the
 * balances: bullet pack 1 costs 40, pack 2 costs 70, pack 4 costs 200, health pack 2 costs 50 and
 * a paint costs 150. A trailing * in Look() marks the selection.
 */
using UnityEngine;
using Xunit;

/// <summary>The gear shop: packs, their caps and prices, the locked pack, paints, and the shop from pause.</summary>
public class ShopTests : PlayedTest
{
	static Game Shop(int coins, int bullets)
	{
		var game = new Game();
		PlayerPrefs.SetInt("BoatTotalCoins", coins);
		Game.Bullets = bullets;
		game.Play("wait 1", "click GearButton", "wait 0.5");
		return game;
	}

	[Fact]
	public void BulletPacksAreBoughtWithCoinsAndCappedAtThreeHundredFifty()
	{
		var game = Shop(200, 320);
		// The 320 bullets plus pack 2 are capped at 350, yet the full 70 is charged: 200 − 70 =
		// 130.
		game.Play("click BulletPack2", "click BuyBullet");
		Assert.Equal(350, Game.Bullets);
		Assert.Equal(350, PlayerPrefs.GetInt("BoatRemainingBullets"));
		Assert.Equal(130, PlayerPrefs.GetInt("BoatTotalCoins"));
		Assert.Contains("CoinsAvailable: 130", game.Look());
		// Full: buying is refused and the badge shows.
		game.Play("click BuyBullet");
		Assert.Equal(130, PlayerPrefs.GetInt("BoatTotalCoins"));
		Assert.Contains("FullBullet <FullBullet>", game.Look());
	}

	[Fact]
	public void HealthPacksAreCappedAtAHundredAndRefusedWhenFull()
	{
		// A fresh Game has full health, so the first buy is refused. At 90 health, pack 2 tops up
		// only to 100 and takes 50 of the 90 coins.
		var game = Shop(90, 0);
		Assert.Contains("FullHealth <FullHealth>", game.Look());
		game.Play("click HealthPack2", "click BuyHealth");
		Assert.Equal(90, PlayerPrefs.GetInt("BoatTotalCoins"));
		Game.Health = 90;
		game.Play("click BuyHealth");
		Assert.Equal(100, Game.Health);
		Assert.Equal(40, PlayerPrefs.GetInt("BoatTotalCoins"));
	}

	[Fact]
	public void APurchaseIsRefusedWhenCoinsFallShortAndAnExactBalanceIsEnough()
	{
		var game = Shop(69, 0);
		// 69 is one short of the 70 price, so the buy is refused and no bullets or coins change.
		string output = game.Play("click BulletPack2", "click BuyBullet");
		Assert.Contains("Out of Coins", output);
		Assert.Equal(0, Game.Bullets);
		Assert.Equal(69, PlayerPrefs.GetInt("BoatTotalCoins"));
		// The refused pack is not credited by a later purchase of another kind.
		Game.Health = 50;
		game.Play("click BuyHealth");
		Assert.Equal(0, Game.Bullets);
		Assert.Equal(75, Game.Health);
		Assert.Equal(39, PlayerPrefs.GetInt("BoatTotalCoins"));
		PlayerPrefs.SetInt("BoatTotalCoins", 40);
		game.Play("click BulletPack1", "click BuyBullet");
		Assert.Equal(0, PlayerPrefs.GetInt("BoatTotalCoins"));
		Assert.Equal(50, Game.Bullets);
	}

	[Fact]
	public void TheFourthBulletPackIsLockedBelowLevelSix()
	{
		var game = Shop(500, 0);
		Assert.Contains("LockedBulletPack4", game.Look());
		// Clicking the locked pack leaves pack 1's price of 40 showing. The shop is closed and
		// reopened after Levelcount becomes 6, so the lock is checked again.
		game.Play("click BulletPack4");
		Assert.Contains("BulletCoins: 40", game.Look());
		Assert.DoesNotContain("[BulletPack4]*", game.Look());

		Game.Levels.Levelcount = 6;
		game.Play("click Gear", "wait 0.5", "click GearButton", "wait 0.5", "click BulletPack4");
		Assert.DoesNotContain("LockedBulletPack4", game.Look());
		Assert.Contains("[BulletPack4]*", game.Look());
		game.Play("click BuyBullet");
		Assert.Equal(350, Game.Bullets);
		Assert.Equal(300, PlayerPrefs.GetInt("BoatTotalCoins"));
	}

	[Fact]
	public void PaintsAreBoughtOnceThenChosenAndTheChosenPaintIsOnTheBoat()
	{
		var game = Shop(300, 0);
		// Swatch PaintjobR_C selects (R − 1) × 2 + C − 1 and is owned as BoatPaint with that index
		// plus one. So Paintjob1_2 gives selectedBoat 1 and BoatPaint2, and Paintjob2_2 gives
		// selectedBoat 3 and BoatPaint4.
		Assert.Contains("[Paintjob1_1]*", game.Look());
		game.Play("click Paintjob1_2");
		Assert.Contains("Paint1Coins: 150", game.Look());
		Assert.Contains("[PaintJob1]", game.Look());
		Assert.Equal(0, PlayerPrefs.GetInt("selectedBoat"));
		game.Play("click PaintJob1");
		Assert.Equal(1, PlayerPrefs.GetInt("BoatPaint2"));
		Assert.Equal(1, PlayerPrefs.GetInt("selectedBoat"));
		Assert.Equal(150, PlayerPrefs.GetInt("BoatTotalCoins"));
		Assert.DoesNotContain("[PaintJob1]", game.Look());

		// An owned paint is chosen without paying; one that costs more than the balance is not bought.
		game.Play("click Paintjob1_1", "click Paintjob1_2");
		Assert.Equal(1, PlayerPrefs.GetInt("selectedBoat"));
		Assert.Equal(150, PlayerPrefs.GetInt("BoatTotalCoins"));
		game.Play("click Paintjob2_1", "click PaintJob2");
		Assert.Equal(0, PlayerPrefs.GetInt("BoatPaint3"));
		Assert.Equal(1, PlayerPrefs.GetInt("selectedBoat"));

		game.Play("click Gear", "wait 0.5");
		game.StartRun();
		// A new run puts the chosen paint's texture on Latest_Boat_01 and turns off Boat_02's
		// renderer.
		Assert.Equal("BoatPaint2", Game.Get<Renderer>("Latest_Boat_01").material.mainTexture.name);
		Assert.False(Game.Get<Renderer>("Boat_02").enabled);
	}

	[Fact]
	public void TheShopOpensFromPauseAndGameOverAndGoesBackThroughTheDelegate()
	{
		var game = new Game();
		PlayerPrefs.SetInt("BoatTotalCoins", 100);
		game.StartRun();
		// From pause the shop opens as Gear2, and clicking Resume does not close it.
		game.Play("click PauseButton", "wait 0.5", "click GearButton2", "wait 0.5");
		Assert.Contains("[Gear2]", game.Look());
		game.Play("click Resume");
		Assert.Contains("[Gear2]", game.Look());
		Game.Health = 50;
		PlayerPrefs.SetInt("BoatPaint4", 1);
		// Purchases made there still apply: health goes from 50 to 75, and the owned BoatPaint4 is
		// chosen free as selectedBoat 3.
		game.Play("click HealthPack1", "click BuyHealth", "click Paintjob2_1", "click Paintjob2_2", "click Gear2", "wait 0.5");
		Assert.Equal(75, Game.Health);
		Assert.Equal(3, PlayerPrefs.GetInt("selectedBoat"));
		Assert.DoesNotContain("[Gear2]", game.Look());
		game.Play("click Resume", "wait 0.5");
		Assert.Contains("[PauseButton]", game.Look());

		Game.Health = 0;
		// From game over the shop opens the same way; Escape closes it and GHome still works.
		game.Play("wait 3", "click GearButton2", "wait 0.5");
		Assert.Contains("[Gear2]", game.Look());
		game.Play("key Escape", "wait 0.5");
		Assert.DoesNotContain("[Gear2]", game.Look());
		game.Play("click GHome", "wait 0.5");
		Assert.Contains("[Play]", game.Look());
	}
}
