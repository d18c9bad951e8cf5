/*
 * Drives the menu's purchase buttons and checks that each one records an openPay call in
 * AndroidJavaObject.calls without changing coins. It then calls GameR.purchase.PayItem directly to
 * play the paid answer, and checks coins, props, weapons, maps and the UI. AskedUnpaid is the
 * unpaid half shared by every purchase. Props snapshots six prop counts so that a grant can be
 * checked as per-slot increases.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PurchaseTests
{
	/// <summary>Clicks NAME and checks the billing stand-in was asked for ITEM and, unpaid, never answered.</summary>
	static void AskedUnpaid(Driver driver, string name, string item)
	{
		// Coins are read before the click, so the last assert proves nothing was granted before
		// payment.
		int coins = PlayerRManager.player.coins;
		Assert.True(driver.Click(name));
		driver.Wait(0.2f);
		// Last with a predicate takes the newest openPay entry, so older recorded calls don't
		// matter. It throws if no openPay call was recorded.
		Assert.Equal("openPay " + item, AndroidJavaObject.calls.Last(c => c.StartsWith("openPay")));
		Assert.Equal(coins, PlayerRManager.player.coins);
	}

	static int[] Props()
	{
		PropManagerR m = GameR.propManager;
		// The order is fixed: the expected arrays below index it as medical, grenade 0, grenade 2,
		// decoy, glove 0, glove 2.
		return new[] { m.getMedical().count, m.getGrenade(0).count, m.getGrenade(2).count, m.getDecoy().count, m.getGlove(0).count, m.getGlove(2).count };
	}

	[Fact]
	public void GoldPacksAskForTheirPackAndAddItsCoinsWhenPaid()
	{
		Driver driver = Play.Menu();
		Assert.True(driver.Click("GoldButton"));
		string[] packs = { "b5250c", "b3250c", "b1500c", "b825c", "b500c" };
		for (int i = 0; i < packs.Length; i++)
		{
			AskedUnpaid(driver, "BuySprite" + (i + 1), packs[i]);
			// The pack's size comes from its id: Trim strips the b and the c, so "b5250c" gives
			// 5250.
			int coins = PlayerRManager.player.coins, pack = int.Parse(packs[i].Trim('b', 'c'));
			GameR.purchase.PayItem(packs[i]);
			Assert.Equal(coins + pack, PlayerRManager.player.coins);
			// The $ in the getCoins template is replaced by the pack's amount, then compared with
			// the popup's label.
			Assert.Equal(GameStringR.getCoins.Replace("$", "" + pack), ShowMessage.msg.msgLabel.text);
			Assert.Equal("" + PlayerRManager.player.coins, Common1.comScript1.coins.text);
		}
	}

	[Fact]
	public void GiftPacksAskUnpaidGrantWhenPaidAndCloseBack()
	{
		Driver driver = Play.Menu();
		int coins = PlayerRManager.player.coins;
		int[] props = Props();
		Assert.True(driver.Click("NewGift"));
		Assert.Equal(GameState.NEWGIFT, GameR.gameState);
		Assert.True(driver.Click("XSprite"));
		Assert.Equal(GameState.MAIN, GameR.gameState);
		driver.Click("NewGift");
		AskedUnpaid(driver, "Buy", "newgift");
		Assert.Equal(props, Props());
		GameR.purchase.PayItem("newgift");
		// newgift adds 5 each to medical, grenade 0, decoy and glove 0, and leaves grenade 2 and
		// glove 2 unchanged.
		Assert.Equal(new[] { props[0] + 5, props[1] + 5, props[2], props[3] + 5, props[4] + 5, props[5] }, Props());
		Assert.Equal(coins + 150, PlayerRManager.player.coins);
		Assert.Equal(GameState.MAIN, GameR.gameState);
		Assert.Null(driver.Find("NewGift"));

		// Back on the menu with the guide seen once and none of the pack's weapons: BigGift opens itself.
		GameR.gameManager.AddYDCount();
		Engine.LoadScene("UI");
		driver.Wait(0.5f);
		Assert.Equal(GameState.BIGGIFT, GameR.gameState);
		Assert.True(driver.Click("XSprite"));
		Assert.Equal(GameState.MAIN, GameR.gameState);
		driver.Click("BigGift");
		// Props are snapshotted again here, so the biggift grant is measured on its own. Coins are
		// not, so 1150 is both packs together: 150 + 1000.
		props = Props();
		AskedUnpaid(driver, "Buy", "biggift");
		Assert.False(GameR.weaponManager.GetWeapon(1).active);
		GameR.purchase.PayItem("biggift");
		Assert.All(new[] { 1, 5, 6, 2 }, w => Assert.True(GameR.weaponManager.GetWeapon(w).active));
		Assert.Equal(1, PlayerRManager.player.curSelectedGun);
		Assert.Equal(new[] { props[0] + 10, props[1], props[2] + 5, props[3] + 5, props[4], props[5] + 5 }, Props());
		Assert.Equal(coins + 1150, PlayerRManager.player.coins);
		Assert.Equal(GameState.MAIN, GameR.gameState);
		Assert.Null(driver.Find("BigGift"));
	}

	[Fact]
	public void UnlockAllMapsAsksUnpaidAndUnlocksEveryMapWhenPaid()
	{
		Driver driver = Play.Menu();
		driver.Click("ModelFrame1");
		driver.Click("BeginButton2");
		driver.Wait(0.5f);
		Assert.Equal(GameState.MAP, GameR.gameState);
		AskedUnpaid(driver, "UnlockAllMaps", "allmaps");
		// This first proves that at least one map starts locked, so the All check below shows a
		// change.
		Assert.Contains(GameR.mapManager.maps.Cast<MapR>(), m => !m.active);
		GameR.purchase.PayItem("allmaps");
		Assert.All(GameR.mapManager.maps.Cast<MapR>(), m => Assert.True(m.active));
		Assert.Null(driver.Find("UnlockAllMaps"));
	}

	[Fact]
	public void PayItemByAdsAddsTheGivenCoinsAndIgnoresABadNumber()
	{
		Play.Menu();
		int coins = PlayerRManager.player.coins;
		GameR.purchase.PayItemByAds("300");
		// A non-numeric amount adds nothing and does not throw.
		GameR.purchase.PayItemByAds("lots");
		Assert.Equal(coins + 300, PlayerRManager.player.coins);
	}
}
