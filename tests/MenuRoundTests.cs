/*
 * Clicks through the menu scene and its screens up to the loading of a round. Menu opens the scene
 * and sets a known coin balance. Go clicks named widgets in order, fails with the widget's name if
 * one is not on screen, and waits 0.3 s after each click. Tests read UILabel texts and check
 * GameR.gameState, the mode, weapon, prop and map managers, and the player's coins. Tests that
 * start a round set GameR.async to null before the last click, so the load AssertLoading checks
 * can only be one that click started.
 */
using UnityEngine;
using Xunit;

/// <summary>Issue 4: from a mode on the main screen through AI, equip, map and level screens to the
/// start of a round, clicked through the host's scene "UI" behind the check.</summary>
public class MenuRoundTests
{
	/// <summary>
	/// Coins are set after the menu is up, so each test starts from the balance it names.
	/// </summary>
	static Driver Menu(int coins)
	{
		Driver d = Play.Menu();
		PlayerRManager.player.setCoins(coins);
		return d;
	}

	static void Go(Driver d, params string[] names)
	{
		foreach (string n in names)
		{
			Assert.True(d.Click(n), n + " not on screen");
			d.Wait(0.3f);
		}
	}

	/// <summary>
	/// Throws if the widget is missing.
	/// </summary>
	static string Text(Driver d, string name) { return d.Find(name).GetComponent<UILabel>().text; }
	/// <summary>
	/// Reads the label text whether or not the label is shown, so the last message stays readable
	/// until another replaces it.
	/// </summary>
	static string Msg() { return ShowMessage.msg.msgLabel.text; }
	static int Coins() { return PlayerRManager.player.coins; }
	static WeaponR Gun(int i) { return GameR.weaponManager.GetWeapon(i); }

	/// <summary>ProgressUI has begun the async load of the round's scene (the play scenes are built elsewhere).</summary>
	static void AssertLoading(Driver d, string scene)
	{
		Assert.Equal(GameState.PROGRESS, GameR.gameState);
		Assert.Equal(scene, ProgressUI.LScene);
		Assert.False(GameR.async.isDone);
		Assert.NotNull(d.Find("ProgressPanel"));
	}

	/// <summary>
	/// A locked mode costs 500, so 600 coins drop to 100. Unlocking Sniper or Knife also activates
	/// weapon 8 or 4. A fresh ModeManagerR must read the mode back as unlocked. A second click on
	/// the now-open frame opens the AI or EQUIP screen.
	/// </summary>
	[Theory]
	[InlineData("ModelFrame2", GameMode.CompetitiveMode, -1, GameState.AI)]
	[InlineData("ModelFrame3", GameMode.SniperMode, 8, GameState.AI)]
	[InlineData("ModelFrame4", GameMode.KnifeMode, 4, GameState.AI)]
	[InlineData("ModelFrame5", GameMode.TimeMode, -1, GameState.EQUIP)]
	[InlineData("ModelFrame6", GameMode.EliteMode, -1, GameState.EQUIP)]
	public void ModeFrameBuysItsLockedModeThenOpensItsScreen(string frame, GameMode type, int weapon, GameState opens)
	{
		Driver d = Menu(600);
		Mode mode = GameR.modeManager.getModeByType(type);
		bool locked = !mode.active;
		if (locked)
		{
			Assert.Equal("500", Text(d, frame + "/0LockCover/Label"));
			Go(d, frame);
			Assert.True(mode.active);
			Assert.Null(d.Find(frame + "/0LockCover"));
			Assert.Equal(GameState.MAIN, GameR.gameState);
			if (weapon >= 0) Assert.True(Gun(weapon).active);
			Assert.True(new ModeManagerR().getModeByType(type).active);
		}
		Assert.Equal(locked ? 100 : 600, Coins());
		Go(d, frame);
		Assert.Equal(opens, GameR.gameState);
		Assert.Equal(type, GameR.modeManager.curMode);
	}

	[Fact]
	public void LockedModeShortOfCoinsStaysLocked()
	{
		// 499 coins is one short of the 500 price, so the mode, its lock cover, the state and the
		// coins all stay as they were.
		Driver d = Menu(499);
		Go(d, "ModelFrame6");
		Assert.Equal(GameStringR.noCoins, Msg());
		Assert.False(GameR.modeManager.getModeByType(GameMode.EliteMode).active);
		Assert.NotNull(d.Find("ModelFrame6/0LockCover"));
		Assert.Equal(GameState.MAIN, GameR.gameState);
		Assert.Equal(499, Coins());
	}

	/// <summary>
	/// Centring the locked Knife frame shows its description and price but keeps curMode as it was.
	/// Centring the open Zombie frame selects it and shows its name.
	/// </summary>
	[Fact]
	public void CarouselSelectsCentredModeOnlyWhenUnlocked()
	{
		Driver d = Menu(200);
		Assert.True(d.Center("ModelFrame4"));
		d.Wait(0.1f);
		Assert.Equal(GameMode.CompetitiveMode, GameR.modeManager.curMode);
		Assert.Equal(GameStringR.KnifeModeDesc, Text(d, "ModeDesc"));
		Assert.Equal("500", Text(d, "ModelFrame4/0LockCover/Label"));
		Assert.True(d.Center("ModelFrame1"));
		d.Wait(0.1f);
		Assert.Equal(GameMode.ZombieMode, GameR.modeManager.curMode);
		Assert.Equal(GameStringR.ZombieModeModeDesc, Text(d, "ModeDesc"));
		Assert.Equal(GameStringR.ZombieMode, Text(d, "Common1Panel/Mode"));
		Go(d, "BeginButton2");
		Assert.Equal(GameState.EQUIP, GameR.gameState);
	}

	[Fact]
	public void AIPanelKeepsCountInBoundsSetsAIAndStoresCountOnOK()
	{
		Driver d = Menu(200);
		// Closing the AI panel goes back to MAIN without storing the count raised on it, so the
		// count stays 2.
		Go(d, "BeginButton2", "IncreaseButton", "Close");
		Assert.Equal(GameState.MAIN, GameR.gameState);
		Assert.Null(d.Find("AIPanel"));
		Assert.Equal(2, GameR.modeManager.GetEnemyCount());

		// Two reductions from 2 still show 2 / 30, and 29 increases stop at 30 / 30.
		Go(d, "ModelFrame2", "ReduceButton", "ReduceButton");
		Assert.Equal("2 / 30", Text(d, "AIPanel/Label"));
		for (int i = 0; i < 29; i++) Assert.True(d.Click("IncreaseButton"));
		Assert.Equal("30 / 30", Text(d, "AIPanel/Label"));
		string[] checks = { "EasyCheck", "NormalCheck", "HardCheck", "HellCheck" };
		for (int i = 0; i < 4; i++)
		{
			Go(d, checks[i]);
			// The four difficulty checks set the AI to 25, 50, 75 and 100.
			Assert.Equal(25 * (i + 1), GameR.modeManager.GetEnemeyAI());
		}
		// OK stores the count of 30 and opens the equip screen.
		Go(d, "OK");
		Assert.Equal(30, GameR.modeManager.GetEnemyCount());
		Assert.Equal(GameState.EQUIP, GameR.gameState);
		Assert.NotNull(d.Find("EquipPanel"));
	}

	[Fact]
	public void EquipPagesCellsAndWeaponLists()
	{
		// The default gun list has two pages. Right stops at page 2, whose last cell is Cell4 with
		// gun 11.
		Driver d = Menu(200);
		Go(d, "ModelFrame1");
		Assert.Equal("1/2", Text(d, "GunList/Pages"));
		Go(d, "RigthButton", "RigthButton");
		Assert.Equal("2/2", Text(d, "GunList/Pages"));
		Assert.Null(d.Find("GunList/Cell5"));
		Go(d, "Cell4");
		Assert.Equal(Gun(11).name, Text(d, "GunInfo/GunName"));
		Go(d, "LeftButton", "LeftButton");
		Assert.Equal("1/2", Text(d, "GunList/Pages"));
		// The main-weapon list ends at Cell7 with gun 10. The sub-weapon list ends at Cell5, and
		// its Cell3 holds gun 8.
		Go(d, "MainWeaponSprite", "Cell7");
		Assert.Equal(Gun(10).name, Text(d, "GunInfo/GunName"));
		Assert.Null(d.Find("GunList/Cell8"));
		Go(d, "SubWeapoinSprite", "Cell3");
		Assert.Equal(Gun(8).name, Text(d, "GunInfo/GunName"));
		Assert.Null(d.Find("GunList/Cell6"));
	}

	/// <summary>
	/// Tests buying guns, equipping them and upgrading gun 0 to level 5.
	/// </summary>
	[Fact]
	public void GunIsBoughtEquippedAndUpgradedToLevelFive()
	{
		Driver d = Menu(5000);
		// Buying AK (gun 0) from Cell1 activates it, takes its price and makes it the main gun.
		Go(d, "ModelFrame1", "Cell1", "BuySprite");
		WeaponR ak = Gun(0);
		int coins = 5000 - ak.price;
		Assert.True(ak.active);
		Assert.Equal(coins, Coins());
		Assert.Equal(0, PlayerRManager.player.curSelectedMainGun);
		// Buying gun 1 makes it the main gun. Cell1 then EquipSprite makes gun 0 the main gun
		// again.
		Go(d, "Cell2", "BuySprite", "Cell1");
		coins -= Gun(1).price;
		Assert.Equal(1, PlayerRManager.player.curSelectedMainGun);
		Go(d, "EquipSprite");
		Assert.Equal(0, PlayerRManager.player.curSelectedMainGun);
		// Each level costs (int)(price × 0.2). A price of 1000 would cost 200 a level, 1000 for
		// all five.
		for (int lv = 1; lv <= 5; lv++)
		{
			Go(d, "UpdateSprite");
			coins -= (int)(ak.price * 0.2f);
			Assert.Equal(lv, ak.LV);
			Assert.Equal(coins, Coins());
		}
		// The label shows the damage the gun deals: its level is counted once.
		Assert.Equal("" + ak.attackPower, Text(d, "Damage"));
		// A sixth upgrade is refused with maxedLevel, and it changes neither the level nor the
		// coins.
		Go(d, "UpdateSprite");
		Assert.Equal(GameStringR.maxedLevel, Msg());
		Assert.Equal(5, ak.LV);
		Assert.Equal(coins, Coins());
	}

	/// <summary>
	/// With the mode and its weapon unlocked, OK on the AI panel sets that weapon as the sub gun.
	/// Equipping gun 0 is then refused with the mode's own message.
	/// </summary>
	[Theory]
	[InlineData(GameMode.KnifeMode, "ModelFrame4", 3, GameStringR.OnlyUseKnife)]
	[InlineData(GameMode.SniperMode, "ModelFrame3", 8, GameStringR.OnlyUseSniper)]
	public void KnifeAndSniperModesEquipOnlyTheirWeapons(GameMode type, string frame, int own, string refusal)
	{
		Driver d = Menu(200);
		GameR.modeManager.getModeByType(type).setModeActive(true);
		Gun(0).setActive(true, false);
		Gun(own).setActive(true, false);
		Go(d, frame, "OK");
		Assert.Equal(own, PlayerRManager.player.curSelectedSubGun);
		Go(d, "Cell1", "EquipSprite");
		Assert.Equal(refusal, Msg());
		Assert.NotEqual(0, PlayerRManager.player.curSelectedMainGun);
	}

	[Fact]
	public void ClipsRefusedForLockedGunAndFreeForGun11AtFiveOrFewer()
	{
		// The gun shown first on the equip screen refuses clips with cantBuyBullet and charges
		// nothing.
		Driver d = Menu(200);
		Gun(11).setClips(5, false);
		Go(d, "ModelFrame1", "BuyClips");
		Assert.Equal(GameStringR.cantBuyBullet, Msg());
		Assert.Equal(200, Coins());
		// Gun 11 at five clips gets five more for free. At ten clips the next five cost clipPrice.
		Go(d, "SubWeapoinSprite", "Cell5", "BuyClips");
		Assert.Equal(10, Gun(11).clips);
		Assert.Equal(200, Coins());
		Go(d, "BuyClips");
		Assert.Equal(15, Gun(11).clips);
		Assert.Equal(200 - Gun(11).clipPrice, Coins());
	}

	[Fact]
	public void PropTabsListBuyAndEquipProps()
	{
		Driver d = Menu(5000);
		PropManagerR props = GameR.propManager;
		// Prop tab 2 has a single page of at most three cells.
		Go(d, "ModelFrame1", "ItemSprite2");
		Assert.Equal("1/1", Text(d, "PropList/Pages"));
		Assert.Null(d.Find("PropList/Cell4"));
		// Buying glove 1 takes its price and shows its sprite on the tab.
		Go(d, "Cell2", "BuySprite");
		PropR glove = props.getGlove(1);
		Assert.Equal(1, glove.count);
		Assert.Equal(5000 - glove.price, Coins());
		Assert.Equal(glove.spriteName, d.Find("ItemSprite2/prop").GetComponent<UISprite>().spriteName);
		// Buying glove 0 from Cell1 leaves glove 0 selected. Equipping glove 1 selects it and
		// removes the equip button.
		Go(d, "Cell1", "BuySprite", "Cell2");
		Assert.Same(props.getGlove(0), props.getCurSelectedGloves());
		Go(d, "PropInfo/EquipSprite");
		Assert.Same(glove, props.getCurSelectedGloves());
		Assert.Null(d.Find("PropInfo/EquipSprite"));
		// Tab 4 lists only Medical.
		Go(d, "ItemSprite4");
		Assert.Equal(props.getMedical().name, Text(d, "PropName"));
		Assert.Null(d.Find("PropList/Cell2"));
	}

	/// <summary>
	/// Tests map centring on the map screen. curMapIndex counts from 1 while GetMapByIndex counts
	/// from 0, so FrameSprite2 gives index 2 and map 1.
	/// </summary>
	[Fact]
	public void CentredMapShowsAsCurrentOrItsUnlockText()
	{
		Driver d = Menu(200);
		GameR.mapManager.GetMapByIndex(1).setActive(true);
		Go(d, "ModelFrame1", "BeginButton2");
		d.Wait(1f);
		Assert.True(d.Center("FrameSprite2"));
		d.Wait(0.1f);
		Assert.Equal(2, GameR.mapManager.curMapIndex);
		Assert.Equal(GameStringR.selectedMap + GameR.mapManager.GetMapByIndex(1).name, Text(d, "CurSelectedMap"));
		// Centring the locked FrameSprite4 keeps index 2 and fills the unlock text, replacing $
		// with 30 and % with the map's name.
		Assert.True(d.Center("FrameSprite4"));
		d.Wait(0.1f);
		Assert.Equal(2, GameR.mapManager.curMapIndex);
		Assert.Equal(GameStringR.unlockDescStr.Replace("$", "30").Replace("%", GameR.mapManager.GetMapByIndex(3).name), Text(d, "UnlockDesc"));
	}

	[Fact]
	public void FrameSpriteUnlocksLockedMapForItsPrice()
	{
		Driver d = Menu(600);
		// Clicking the locked FrameSprite3 buys map 2 for its price, selects it as index 3 and
		// removes its lock.
		Go(d, "ModelFrame1", "BeginButton2", "FrameSprite3");
		MapR map = GameR.mapManager.GetMapByIndex(2);
		Assert.True(map.active);
		Assert.Equal(600 - map.price, Coins());
		Assert.Equal(3, GameR.mapManager.curMapIndex);
		Assert.Null(d.Find("FrameSprite3/Lock"));
		// FrameSprite4 cannot be paid from what is left, so it stays locked and shows noCoins.
		Go(d, "FrameSprite4");
		Assert.Equal(GameStringR.noCoins, Msg());
		Assert.False(GameR.mapManager.GetMapByIndex(3).active);
	}

	[Fact]
	public void LevelScreenPicksReachedLevelAndItsPromptStartsTheRound()
	{
		Driver d = Menu(200);
		// Level 13 is set as reached before the level screen opens.
		GameR.modeManager.SetZombieModeLevel(13);
		Go(d, "ModelFrame1", "BeginButton2", "BeginButton2", "Pre");
		Assert.Equal(GameState.LEVEL, GameR.gameState);
		Assert.Equal("1", Text(d, "ChapterLabel"));
		// Next three times ends on chapter 3. Clicking Level2 there leaves the screen on LEVEL.
		Go(d, "Next", "Next", "Next", "Level2");
		Assert.Equal("3", Text(d, "ChapterLabel"));
		Assert.Equal(GameState.LEVEL, GameR.gameState);
		// Level6 of chapter 2 selects level 12, and Task1 shows that level's enemy count without
		// the boss.
		Go(d, "Pre", "Level6");
		Assert.Equal(12, ZombieQModeManager.curSelectLevel);
		Assert.Equal(GameStringR.task1.Replace("$", "" + NumericalZombieModeManager.getEnemyCountUnBoss(12)), Text(d, "Task1"));
		// UpgradeD opens the defence upgrade, and closing it returns to the level screen.
		Go(d, "LevelStart", "UpgradeD");
		Assert.Equal(GameState.UPGRADEDEFENSE, GameR.gameState);
		Go(d, "UpgradePanel/XSprite");
		Assert.Equal(GameState.LEVEL, GameR.gameState);
		// Level1 with LevelStart opens the upgrade prompt. Closing it starts the load of map1.
		Go(d, "Level1", "LevelStart");
		Assert.Equal(GameState.UPGRADETJ, GameR.gameState);
		GameR.async = null;
		Assert.True(d.Click("UpgradeTjPanel/XSprite"));
		AssertLoading(d, "map1");
	}

	[Fact]
	public void RecommendedWeaponIsBoughtAndEquippedThenClosingTheMapPromptStartsTheRound()
	{
		Driver d = Menu(20000);
		// Every recommended gun except 2 and 5 is activated, so the recommendation must be gun 2
		// or gun 5.
		foreach (int i in WeaponRecommend.WR1) if (i != 2 && i != 5) Gun(i).setActive(true, false);
		GameR.mapManager.GetMapByIndex(2).setActive(true);
		GameR.mapManager.SetCurMapIndex(3);
		// Unlock buys one of the two, takes its price and equips it as the main gun. The prompt
		// then offers the other one, since 7 − 2 = 5 and 7 − 5 = 2.
		Go(d, "ModelFrame2", "OK", "BeginButton2", "BeginButton2", "Unlock");
		int got = Gun(2).active ? 2 : 5;
		Assert.NotEqual(Gun(2).active, Gun(5).active);
		Assert.Equal(20000 - Gun(got).price, Coins());
		Assert.Equal(got, PlayerRManager.player.curSelectedMainGun);
		Assert.Equal(Gun(7 - got).name, Text(d, "TjObj/GunRow/GunName"));
		GameR.async = null;
		Assert.True(d.Click("UpgradeTjPanel/XSprite"));
		// Map index 3 was selected, so closing the prompt loads map3.
		AssertLoading(d, "map3");
	}

	[Fact]
	public void HoldingUpgradePaysSlicesRaisesLevelAtFullBarAndKeepsPartialBar()
	{
		Driver d = Menu(1000);
		// The bar has 50 steps of 0.02, each costing a slice of the level-1 price. A price of 1000
		// gives a slice of 20, and integer division drops any remainder.
		int slice = NumericalZombieModeManager.needCoinsUpgrade(1) / 50;
		Go(d, "AddD");
		Assert.Equal(GameState.UPGRADEDEFENSE, GameR.gameState);
		UISlider bar = d.Find("UpgradePanel/DefenseSlider").GetComponent<UISlider>();
		Assert.True(d.Press("UpgradeButton"));
		d.Wait(0.4f);
		Assert.True(d.Release("UpgradeButton"));
		d.Wait(0.1f);
		// Holding for 0.4 s must fill 15 to 25 steps and charge each step one slice.
		int steps = Mathf.RoundToInt(bar.value / 0.02f);
		Assert.InRange(steps, 15, 25);
		Assert.Equal(1000 - steps * slice, Coins());
		Go(d, "UpgradePanel/XSprite");
		Assert.Equal(GameState.MAIN, GameR.gameState);
		// Closing and reopening the panel keeps the partly filled bar.
		Go(d, "AddD");
		Assert.Equal(steps * 0.02f, bar.value, 3);
		Assert.True(d.Press("UpgradeButton"));
		// Steps frame by frame until the level rises. A full bar of 50 or 51 steps raises the
		// level to 1 and empties the bar.
		for (int i = 0; i < 60 && PlayerRManager.player.level == 0; i++, steps++) Engine.Step();
		Assert.True(d.Release("UpgradeButton"));
		Assert.Equal(1, PlayerRManager.player.level);
		Assert.InRange(steps, 50, 51);
		Assert.Equal(0f, bar.value, 3);
		Assert.Equal(1000 - steps * slice, Coins());

		// With exactly one slice of coins, the press shows noCoins, charges nothing and leaves the
		// bar empty.
		PlayerRManager.player.setCoins(slice);
		Assert.True(d.Press("UpgradeButton"));
		d.Wait(0.1f);
		Assert.Equal(GameStringR.noCoins, Msg());
		Assert.True(d.Release("UpgradeButton"));
		Assert.Equal(slice, Coins());
		Assert.Equal(0f, bar.value, 3);
	}
}
