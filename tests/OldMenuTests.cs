/*
 * Drives the "OldUI" scene through the shared driver d, clicking objects by name and checking
 * GameR.gameState, which panels are shown and what labels and sprites read. Tab, Maps and PickMap
 * bundle steps that several tests repeat. The map tests depend on the three-second waits so that
 * each map wipe ends before the next pick, because a pick made during a wipe is dropped. Calls
 * made to the device are read back from AndroidJavaObject.calls.
 */
using UnityEngine;
using Xunit;

/// <summary>Scene "OldUI", the older menu screens, clicked through as a player does.</summary>
public class OldMenuTests : ScreenTests
{
	/// <summary>
	/// The marker tabEf must sit under the named tab, and only that tab's Pitch child is shown
	/// while the other three are hidden.
	/// </summary>
	static void Tab(string tab)
	{
		Assert.Equal(tab, AESWComm.aeswComm.tabEf.parent.name);
		foreach (string t in new string[] { "0Weapon", "1Equip", "2Shop", "3Nature" })
			Assert.Equal(t == tab, Shown(t + "/Pitch"));
	}
	/// <summary>Opens the map screen and lets its first wipe end.</summary>
	static void Maps()
	{
		// Go leads to RECOMMANDEQUIPED, and MapButton opens the map screen from there; the 3 s
		// wait covers the wipe that plays when the screen opens.
		Click("Go", GameState.RECOMMANDEQUIPED);
		Click("MapButton", GameState.MAP);
		d.Wait(3f);
	}
	/// <summary>
	/// Clicks the button named n followed by "Map", so n = 3 clicks "3Map". The 3 s wait lets the
	/// wipe to that map end before the next step.
	/// </summary>
	static void PickMap(int n)
	{
		Assert.True(d.Click(n + "Map"));
		d.Wait(3f);
	}

	[Fact]
	public void TabsOpenTheirPanelAndMoveTheMarker()
	{
		// The scene opens in EQUIP on the weapon tab, with both the equip panel and the AESW panel
		// up.
		d = Play.Scene("OldUI");
		Assert.True(Shown("EquipPanel") && Shown("AESWPanel"));
		Assert.Equal(GameState.EQUIP, GameR.gameState);
		Tab("0Weapon");
		Click("1Equip", GameState.EQUIP);
		Tab("1Equip");
		Click("2Shop", GameState.SHOP);
		Tab("2Shop");
		Assert.True(Shown("ShopPanel") && !Shown("EquipPanel"));
		Click("3Nature", GameState.Attribute);
		Tab("3Nature");
		Assert.True(Shown("AttributePanel") && !Shown("ShopPanel"));
		// Going back to the weapon tab brings EquipPanel back and hides AttributePanel.
		Click("0Weapon", GameState.EQUIP);
		Assert.True(Shown("EquipPanel") && !Shown("AttributePanel"));

		// Nothing in the scene calls these two: they open a tab on a list of their own.
		AESWComm.aeswComm.ShowWeapon(QWPType.SNIPERWP);
		d.Wait(0.5f);
		Tab("0Weapon");
		// For the sniper type, the name label shows the first sniper weapon, wpSniperIndex[0].
		Assert.Equal(GameR.weaponManager.GetWeapon(WeaponManagerR.wpSniperIndex[0]).name, Text("GunName"));
		AESWComm.aeswComm.ShowEquip(PropsClassify.Grenade);
		d.Wait(0.5f);
		Tab("1Equip");
		// For grenades, the equip tab shows grenade 0.
		Assert.Equal(GameR.propManager.getGrenade(0).name, Text("PropName"));
	}

	[Fact]
	public void SideButtonsOpenSetAndKefuReachTheDeviceAndBackGoesToModes()
	{
		d = Play.Scene("OldUI");
		// Set and KeFu each open their own panel, and XSprite closes that panel back to EQUIP; the
		// Set panel's mask also disappears.
		Click("Set", GameState.SET);
		Assert.True(Shown("SetPanel") && Shown("Mask"));
		Click("XSprite", GameState.EQUIP);
		Assert.False(Shown("SetPanel") || Shown("Mask"));
		Click("KeFu", GameState.KEFU);
		Assert.True(Shown("KefuPanel"));
		Click("XSprite", GameState.EQUIP);
		Assert.False(Shown("KefuPanel"));
		// Exit and FeedBack leave the state at EQUIP, and their only effect is the device calls
		// they record.
		Click("Exit", GameState.EQUIP);
		Click("FeedBack", GameState.EQUIP);
		Assert.Contains("OpenExitDialog", AndroidJavaObject.calls);
		Assert.Contains("FeedBack", AndroidJavaObject.calls);

		Click("3Nature", GameState.Attribute);
		// BackButton on the attribute tab leaves the tabs and moves to the mode screen.
		Click("BackButton", GameState.MODE);
		Assert.True(Shown("ModePanel") && !Shown("AESWPanel") && !Shown("AttributePanel"));
	}

	[Fact]
	public void ModeButtonsPickTheModeAndBeginShowsItOnTheBar()
	{
		d = Play.Scene("OldUI");
		// The coin label starts at the player's coins, and the mode sprite starts as "competive".
		Assert.Equal("" + PlayerRManager.player.coins, Text("CommonUI/Coins"));
		Assert.Equal("competive", SpriteOf("ModeSprite"));
		Click("3Nature", GameState.Attribute);
		Click("BackButton", GameState.MODE);
		// The Selected1 marker is shown first; choosing elite moves it to Selected5, and choosing
		// zombie moves it to Selected0.
		Assert.True(Shown("Selected1") && !Shown("Selected5"));
		Click("elitebtn", GameState.MODE);
		Assert.Equal(GameMode.EliteMode, GameR.modeManager.curMode);
		Assert.True(Shown("Selected5") && !Shown("Selected1"));
		Click("zombiebtn", GameState.MODE);
		Assert.True(Shown("Selected0") && !Shown("Selected5"));
		// Coins set while on the mode screen appear on the bar once Begin returns to the tabs, and
		// the mode sprite then reads "zombie 1".
		PlayerRManager.player.setCoins(350);
		Click("BeginButtom", GameState.EQUIP);
		Assert.True(Shown("AESWPanel") && !Shown("ModePanel"));
		Tab("0Weapon");
		Assert.Equal("zombie 1", SpriteOf("ModeSprite"));
		Assert.Equal("350", Text("CommonUI/Coins"));
	}

	[Fact]
	public void CompetitiveAsksEnemyCountThatStopsAtTwoAndStartOpensTheTabs()
	{
		d = Play.Scene("OldUI");
		Click("3Nature", GameState.Attribute);
		Click("BackButton", GameState.MODE);
		Click("competivebtn", GameState.QAICOUNTSETTING);
		// The setting panel starts at two enemies. Add raises it to three, and OK keeps three as
		// the enemy count.
		Assert.Equal("2", Text("ECount"));
		Click("Add", GameState.QAICOUNTSETTING);
		Click("OK", GameState.MODE);
		Assert.False(Shown("SettingPanel"));
		Assert.Equal(3, GameR.modeManager.GetEnemyCount());

		Click("competivebtn", GameState.QAICOUNTSETTING);
		Assert.Equal("3", Text("ECount"));
		// Starting from 3, two Reduce clicks give 2 and not 1, so 2 is the lowest count.
		Click("Reduce", GameState.QAICOUNTSETTING);
		Click("Reduce", GameState.QAICOUNTSETTING);
		Assert.Equal("2", Text("ECount"));
		// A slider value of 0.457 reads back as AI 45 once Start has closed the panel.
		d.Find("EAiSlider").GetComponent<UISlider>().value = 0.457f;
		Assert.True(d.Click("Start"));
		d.Wait(0.5f);
		Assert.Equal(2, GameR.modeManager.GetEnemyCount());
		Assert.Equal(45, GameR.modeManager.GetEnemeyAI());
		Assert.True(Shown("AESWPanel") && !Shown("ModePanel") && !Shown("SettingPanel"));
	}

	[Fact]
	public void NatureShowsLevelAndDefenseAndUpgradeOpensAndClosesBack()
	{
		d = Play.Scene("OldUI");
		// The Defense slider shows the upgrade value set here, 0.4, and the Level label shows the
		// player's level.
		PlayerRManager.player.setLevelUpgrade(0.4f);
		Click("3Nature", GameState.Attribute);
		Assert.Equal("" + PlayerRManager.player.level, Text("AttributePanel/Level"));
		Assert.Equal(0.4f, d.Find("AttributePanel/Defense").GetComponent<UISlider>().value);
		// Upgrade opens its panel together with the mask, and XSprite returns to Attribute with
		// both hidden.
		Click("Upgrade", GameState.UPGRADEDEFENSE);
		Assert.True(Shown("UpgradePanel") && Shown("Mask"));
		Click("XSprite", GameState.Attribute);
		Assert.False(Shown("UpgradePanel") || Shown("Mask"));
	}

	[Fact]
	public void MapScreenWipesToThePickedMapAndGoesBack()
	{
		d = Play.Scene("OldUI");
		Maps();
		// UnlockAllMaps is shown as soon as the map screen opens, and it stays shown after its pay
		// call.
		Assert.True(Shown("MapPanel") && Shown("UnlockAllMaps"));
		PickMap(3);
		// Map 3 is locked: after the wipe its sprite is completely filled, and the unlock text
		// shows 20 where the string has "$".
		Assert.Equal("map3", SpriteOf("MapPanel/Map"));
		Assert.Equal(1f, d.Find("MapPanel/Map").GetComponent<UISprite>().fillAmount);
		Assert.Equal(GameStringR.unlockDescStr.Replace("$", "20"), Text("UnLockDesc"));
		// Map 1 shows no unlock text at all.
		PickMap(1);
		Assert.Equal("map1", SpriteOf("MapPanel/Map"));
		Assert.False(Shown("UnLockDesc"));

		Click("UnlockAllMaps", GameState.MAP);
		Assert.Contains("openPay allmaps", AndroidJavaObject.calls);
		Assert.True(Shown("UnlockAllMaps"));
		Click("BackBtn", GameState.RECOMMANDEQUIPED);
		Assert.True(Shown("RecommandPanel") && !Shown("MapPanel"));
	}

	[Fact]
	public void StartGameOffersAWeaponThenLoadsTheLastUnlockedMapPicked()
	{
		d = Play.Scene("OldUI");
		// Only map index 1 is made active here. After picking 2 and then 3, the game starts on map
		// 2, the last pick that was unlocked.
		GameR.mapManager.GetMapByIndex(1).setActive(true);
		Maps();
		PickMap(2);
		PickMap(3);
		// StartGame first offers a weapon in UPGRADETJ, and closing that offer with XSprite starts
		// the loading.
		Click("StartGame", GameState.UPGRADETJ);
		Assert.True(Shown("UpgradeTjPanel") && !Shown("MapPanel"));
		Assert.Equal(2, GameR.mapManager.curMapIndex);
		Assert.True(d.Click("XSprite"));
		// Within 0.05 s the game is in PROGRESS, with ProgressUI.LScene set to the chosen map.
		d.Wait(0.05f);
		Assert.Equal(GameState.PROGRESS, GameR.gameState);
		Assert.Equal("map2", ProgressUI.LScene);
		Assert.True(Shown("ProgressPanel"));
	}

	[Fact]
	public void MapRulesUnlockOnlyALaterMapAndIgnorePicksDuringTheWipe()
	{
		d = Play.Scene("OldUI");
		Maps();
		PickMap(1);
		// While map 1 is picked, UnlockMap1 sets no map to unlock. While map 4 is picked, it
		// targets GetMapByIndex(3).
		Click("UnlockMap1", GameState.MAP);
		Assert.Null(GameR.mapManager.curUnlockMap);
		PickMap(4);
		Click("UnlockMap1", GameState.MAP);
		Assert.Same(GameR.mapManager.GetMapByIndex(3), GameR.mapManager.curUnlockMap);

		// Clicking 5Map 0.1 s into the wipe to map 2 has no effect, so map 2 stays on screen.
		Assert.True(d.Click("2Map"));
		d.Wait(0.1f);
		Assert.True(d.Click("5Map"));
		d.Wait(3f);
		Assert.Equal("map2", SpriteOf("MapPanel/Map"));
	}

	[Fact]
	public void LevelPagesShowReachedLevelsAndPickOnlyThose()
	{
		d = Play.Scene("OldUI");
		// Level 9 is reached and level 2 has two stars. Level 10 is therefore locked and has no
		// star trough, while level 2 is normal and shows its middle star but not its right one.
		GameR.modeManager.SetZombieModeLevel(9);
		GameR.modeManager.setStars(2, 2);
		Click("Go", GameState.RECOMMANDEQUIPED);
		Click("LevelButton", GameState.LEVEL);
		Assert.Equal("10", Text("1MapSprite/Level3/LevelNum"));
		Assert.Equal("LevelLock", SpriteOf("1MapSprite/Level3/LevelSprite"));
		Assert.False(Shown("1MapSprite/Level3/StarTrough"));
		Assert.Equal("LevelNormal", SpriteOf("0MapSprite/Level2/LevelSprite"));
		Assert.True(Shown("0MapSprite/Level2/StarTrough/StarMid") && !Shown("0MapSprite/Level2/StarTrough/StarRight"));

		// Picking the reached level 5 sets curSelectLevel, sets its sprite to "NULL" and moves the
		// selected marker under it. Clicking the locked level 10 afterwards leaves 5 selected.
		Click("0MapSprite/Level5/LevelSprite", GameState.LEVEL);
		Assert.Equal(5, ZombieQModeManager.curSelectLevel);
		Assert.Equal("NULL", SpriteOf("0MapSprite/Level5/LevelSprite"));
		Assert.Equal(d.Find("0MapSprite/Level5/LevelSprite").transform, LevelUI.levelUIScript.selected.parent);
		Click("1MapSprite/Level3/LevelSprite", GameState.LEVEL);
		Assert.Equal(5, ZombieQModeManager.curSelectLevel);

		Click("BackSprite", GameState.RECOMMANDEQUIPED);
		Assert.False(Shown("LevelPanel"));
		Click("LevelButton", GameState.LEVEL);
		// When the screen is reopened with level 9 reached, the grid holds two active children
		// whose names end in "MapSprite".
		int pages = 0;
		foreach (Transform t in LevelUI.levelUIScript.uiGrid.transform) if (t.gameObject.activeSelf && t.name.EndsWith("MapSprite")) pages++;
		Assert.Equal(2, pages);
	}

	[Fact]
	public void ShopOpenersShowCoinsAndWeaponPanels()
	{
		d = Play.Scene("OldUI");
		Click("Go", GameState.RECOMMANDEQUIPED);
		// ShopCoinsPanel stores the state it was opened from in preState, and ShopWeaponButton
		// switches panels without leaving SHOPCOINS.
		Click("ShopCoinsButton", GameState.SHOPCOINS);
		Assert.True(Shown("ShopCoinsPanel"));
		Assert.Equal(GameState.RECOMMANDEQUIPED, ShopCoinsUI.shopCoinsUIScript.preState);
		Click("ShopWeaponButton", GameState.SHOPCOINS);
		Assert.True(Shown("ShopWeaponPanel"));
	}
}
