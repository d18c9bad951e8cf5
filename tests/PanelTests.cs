/*
 * Drives the "UI" menu scene through the driver d, clicking buttons by name and checking
 * GameR.gameState, which panels are shown, and what labels and sprites read. Each test opens the
 * menu with Play.Menu and walks through one area: top bar navigation, the head picker, gifts and
 * payment, the back chain, header popups, settings, email, panels opened from code, statistics and
 * rank. Payment is completed by calling GameR.purchase.PayItem, and device calls are checked
 * through AndroidJavaObject.calls.
 */
using UnityEngine;
using Xunit;

/// <summary>Menu scene "UI": the top bar, the header and the panels, clicked through as a player does.</summary>
public class PanelTests : ScreenTests
{
	[Fact]
	public void TopBarShowsPlayerAndMovesBetweenMainScreens()
	{
		d = Play.Menu();
		PlayerR p = PlayerRManager.player;
		// The bar shows the sprite "head" followed by the head number, the player's name, 200
		// coins and the mode label.
		Assert.Equal("head" + p.head, SpriteOf("Common1Panel/Head"));
		Assert.Equal(p.name, Text("Common1Panel/Name"));
		Assert.Equal("200", Text("Common1Panel/Coins"));
		Assert.Equal("对战模式", Text("Common1Panel/Mode"));

		Click("2CommunityButton", GameState.EQUIP);
		Assert.True(Shown("EquipPanel") && !Shown("MainPanel"));
		// The marker efXP moves under the button that was pressed, and GameStateName follows the
		// current screen.
		Assert.Equal("2CommunityButton", Common1.comScript1.efXP.parent.name);
		Assert.Equal("武器", Text("GameStateName"));
		Click("4StatisticsButton", GameState.STATISTIC);
		Assert.True(Shown("StatisticsPanel") && !Shown("EquipPanel"));
		Click("3RankButton", GameState.RANK);
		Assert.True(Shown("RankPanel") && !Shown("StatisticsPanel"));
		Click("1MainButton", GameState.MAIN);
		// Back on MAIN, the back button is hidden and the marker returns to 1MainButton.
		Assert.True(Shown("MainPanel") && !Shown("RankPanel") && !Shown("BackButton"));
		Assert.Equal("1MainButton", Common1.comScript1.efXP.parent.name);

		// AddD on the main screen goes straight to the defense upgrade panel.
		Click("AddD", GameState.UPGRADEDEFENSE);
		Assert.True(Shown("UpgradePanel"));
	}

	[Fact]
	public void HeadPickerSetsAndKeepsTheHead()
	{
		d = Play.Menu();
		Click("PlayerIcon", GameState.ICONSET);
		Assert.Equal(PlayerRManager.player.name, Text("IconSetPanel/Name"));
		// Picking icon 9 updates the picker's head at once. After closing, the top bar shows that
		// head and the choice is saved under PlayerRHead.
		Click("9PlayerIcon", GameState.ICONSET);
		Assert.Equal("head9", SpriteOf("IconSetPanel/Head"));
		Click("XSprite", GameState.MAIN);
		Assert.False(Shown("IconSetPanel"));
		Assert.Equal("head9", SpriteOf("Common1Panel/Head"));
		Assert.Equal(9, PreviewLabs.PlayerPrefs.GetInt(PlayerR.PlayerRHead, 0));
	}

	[Fact]
	public void GiftButtonsStayUntilPaidThenHide()
	{
		d = Play.Menu();
		Click("NewGift", GameState.NEWGIFT);
		// Buy without payment only makes the openPay newgift call. The state stays NEWGIFT, and
		// closing the panel leaves the button shown.
		Click("Buy", GameState.NEWGIFT);
		Assert.Contains("openPay newgift", AndroidJavaObject.calls);
		Click("XSprite", GameState.MAIN);
		Assert.True(Shown("NewGift"));

		Click("NewGift", GameState.NEWGIFT);
		Click("Buy", GameState.NEWGIFT);
		// PayItem completes the purchase: the screen returns to MAIN, bGift1 is set, and NewGift
		// is hidden with BigGift shown in its place.
		GameR.purchase.PayItem("newgift");
		d.Wait(0.1f);
		Assert.Equal(GameState.MAIN, GameR.gameState);
		Assert.True(PlayerRManager.player.bGift1);
		Assert.False(Shown("NewGift"));
		Assert.True(Shown("BigGift"));

		Click("BigGift", GameState.BIGGIFT);
		Click("Buy", GameState.BIGGIFT);
		// Paying biggift returns to MAIN and hides BigGift as well.
		GameR.purchase.PayItem("biggift");
		d.Wait(0.1f);
		Assert.Equal(GameState.MAIN, GameR.gameState);
		Assert.False(Shown("BigGift"));
	}

	[Fact]
	public void BackReturnsEachScreenToTheOneItWasOpenedFrom()
	{
		d = Play.Menu();
		Click("ModelFrame1", GameState.EQUIP);
		// BeginButton2 is clicked twice: on the equip screen it leads to the map screen, and on
		// the map screen it leads to the level screen.
		Click("BeginButton2", GameState.MAP);
		Click("BeginButton2", GameState.LEVEL);
		d.Wait(0.5f); // the level screen hides the top bar 0.5 s after it opens
		Assert.True(Shown("LevelPanel") && !Shown("Common1Panel"));
		// Back on the level screen brings the top bar back along with the map screen.
		Click("BackButton", GameState.MAP);
		Assert.True(Shown("MapPanel") && Shown("Common1Panel") && !Shown("LevelPanel"));
		Click("BackButton", GameState.EQUIP);
		Assert.True(Shown("EquipPanel") && !Shown("MapPanel"));

		Shop2.shopScript.ShowShop(true); // no button of scene "UI" opens the shop
		d.Wait(0.5f);
		Assert.True(Shown("ShopPanel"));
		// The shop, opened while in EQUIP, goes back to EQUIP, and EQUIP in turn goes back to
		// MAIN.
		Click("BackButton", GameState.EQUIP);
		Assert.False(Shown("ShopPanel"));
		Click("BackButton", GameState.MAIN);
		Assert.True(Shown("MainPanel") && !Shown("EquipPanel"));

		Click("4StatisticsButton", GameState.STATISTIC);
		// Back on statistics keeps STATISTIC, and rank opened from statistics returns there.
		Click("BackButton", GameState.STATISTIC);
		Click("3RankButton", GameState.RANK);
		Click("BackButton", GameState.STATISTIC);
		Assert.True(Shown("StatisticsPanel") && !Shown("RankPanel"));
	}

	[Fact]
	public void HeaderButtonsOpenTheirPanelsThatCloseBack()
	{
		d = Play.Menu();
		Click("4PresentButton", GameState.EXCHANGE);
		// The exchange and sign panels each open with the mask and close back to MAIN with the
		// mask hidden.
		Assert.True(Shown("ExchangePanel") && Shown("Mask"));
		Click("XSprite", GameState.MAIN);
		Assert.False(Shown("ExchangePanel") || Shown("Mask"));
		Click("3SignButton", GameState.SGIN);
		Assert.True(Shown("SginPanel") && Shown("Mask"));
		Click("XSprite", GameState.MAIN);
		Assert.False(Shown("SginPanel") || Shown("Mask"));

		Click("ModelFrame1", GameState.EQUIP);
		// The set button is hidden on the equip screen.
		Assert.False(Shown("1SetButton"));
		Click("GoldButton", GameState.GOLD);
		Assert.True(Shown("GoldPanel"));
		Click("XSprite", GameState.EQUIP);
		Assert.False(Shown("GoldPanel"));
		// ShoopButton opens the same GOLD state as GoldButton.
		Click("ShoopButton", GameState.GOLD);
		Click("XSprite", GameState.EQUIP);
		Click("BigGift", GameState.BIGGIFT);
		Assert.True(Shown("BigGiftPanel"));
		Click("XSprite", GameState.EQUIP);
		Assert.False(Shown("BigGiftPanel"));

		Click("LuckButton", GameState.LUCK);
		Assert.True(Shown("LuckPanel") && !Shown("EquipPanel"));
		// ModeButton leaves the luck screen for MAIN, and the equip panel behind it is hidden too.
		Click("ModeButton", GameState.MAIN);
		Assert.True(Shown("MainPanel") && !Shown("LuckPanel") && !Shown("EquipPanel"));
	}

	[Fact]
	public void SetSwitchesMusicAndSwapsIconsWhenTheTweenEnds()
	{
		d = Play.Menu();
		Click("1SetButton", GameState.SET);
		Assert.True(Shown("SetPanel") && Shown("Mask"));
		// This click is checked without a wait: bSound flips at once, but the icons swap only when
		// the tween ends 0.5 s later.
		Assert.True(d.Click("MusicOpen"));
		Assert.False(GameR.bSound);
		Assert.True(Shown("MusicOpen") && !Shown("MusicClose"));
		d.Wait(0.5f);
		Assert.True(Shown("MusicClose") && !Shown("MusicOpen"));
		Click("MusicClose", GameState.SET);
		Assert.True(GameR.bSound);
		Assert.True(Shown("MusicOpen") && !Shown("MusicClose"));
		// The sound switch swaps its own icons but leaves bSound on; only the music switch has
		// changed bSound.
		Click("SoundOpen", GameState.SET);
		Assert.True(Shown("SoundClose") && !Shown("SoundOpen"));
		Assert.True(GameR.bSound);
		Click("XSprite", GameState.MAIN);
		Assert.False(Shown("SetPanel") || Shown("Mask"));
	}

	[Fact]
	public void EmailTabsExcludeEachOtherAndInforOpensWithItsState()
	{
		d = Play.Menu();
		Click("2EmailButton", GameState.EMAIL);
		// The email panel opens on its System tab, and each title tab hides the other two lists.
		Assert.True(Shown("EmailPanel") && Shown("Mask") && Shown("System"));
		Click("2TitleFriend1", GameState.EMAIL);
		Assert.True(Shown("Friend") && !Shown("System") && !Shown("GoldReq"));
		Click("3GoldNeed1", GameState.EMAIL);
		Assert.True(Shown("GoldReq") && !Shown("Friend"));
		Click("XSpriteEmail", GameState.MAIN);
		Assert.False(Shown("EmailPanel") || Shown("Mask"));

		// Closing the infor panel hides it and the mask and goes back to the Email panel, which closes.
		Click("2EmailButton", GameState.EMAIL);
		Click("EmailInforButton", GameState.EMAILINFOR);
		Assert.True(Shown("EmailInforPanel"));
		// Verify closes the infor panel and the mask and returns to EMAIL, with the email panel
		// still open.
		Click("VerifyButton1", GameState.EMAIL);
		Assert.False(Shown("EmailInforPanel") || Shown("Mask"));
		Click("XSpriteEmail", GameState.MAIN);
		Assert.False(Shown("EmailPanel"));
	}

	[Fact]
	public void PanelsOpenedByTheirCodeCloseAsTheirCodeSays()
	{
		// No button of scene "UI" opens these three: each opens here through its own Show(true).
		d = Play.Menu();
		Click("ModelFrame1", GameState.EQUIP);
		// The present panel and its cover are opened together. The state becomes PRESENT, and
		// XSprite returns to EQUIP with the mask hidden.
		Present.presentScript.ShowPresent(true);
		Cover.coverScript.ShowCover(true);
		d.Wait(0.5f);
		Assert.True(Shown("PresentPanel") && GameR.gameState == GameState.PRESENT);
		Click("XSprite", GameState.EQUIP);
		Assert.False(Shown("PresentPanel") || Shown("Mask"));

		Community.communityScript.ShowCommunity(true);
		d.Wait(0.5f);
		// Community opens on Share. GoldNeedOff and ShareOff each show their own list and hide the
		// other one.
		Assert.True(Shown("CommunityPanel") && Shown("Share") && !Shown("GoldNeed"));
		Click("GoldNeedOff", GameState.COMMUNITY);
		Assert.True(Shown("GoldNeed") && !Shown("Share"));
		Click("ShareOff", GameState.COMMUNITY);
		Assert.True(Shown("Share") && !Shown("GoldNeed"));
		// 1MainButton leaves the community panel for MAIN.
		Click("1MainButton", GameState.MAIN);
		Assert.False(Shown("CommunityPanel"));

		// Cost keeps its state when closed; confirming does nothing.
		Cost.costScript.ShowCost(true);
		Cover.coverScript.ShowCover(true);
		d.Wait(0.5f);
		Click("YesSprite", GameState.COST);
		Assert.True(Shown("CostPanel"));
		Click("NoSprite", GameState.COST);
		Assert.False(Shown("CostPanel") || Shown("Mask"));
	}

	[Fact]
	public void StatisticsTabsShowThePlayersRecords()
	{
		d = Play.Menu();
		PlayerR p = PlayerRManager.player;
		// Each setter records one match: a fight win with 7 kills and 3 headshots, a snipe loss
		// with 4 and 2, a knife win with 5 and 1, a challenge with 9 kills in 60, and 11 time
		// kills.
		p.setCTJ(true, 7, 3);
		p.setSTJ(false, 4, 2);
		p.setKTJ(true, 5, 1);
		p.setETJ(true, 9, 0, 60);
		p.setTimeTJ(11);
		Click("4StatisticsButton", GameState.STATISTIC);
		Assert.Equal("统计", Text("GameStateName"));
		// The level label shows the zombie mode level with "LV" in front.
		Assert.Equal("LV" + GameR.modeManager.zombieModeLevel, Text("LevelV"));
		Click("2Fight", GameState.STATISTIC);
		// The Fight tab hides Content1 and shows win, loss, kills and headshots in that order;
		// Challenge hides Content2, and TimeOut hides Content3.
		Assert.False(Shown("Content1"));
		Assert.Equal("1 0 7 3", Text("WinV") + " " + Text("LostV") + " " + Text("KillsV") + " " + Text("HeadshotsV"));
		Click("3Snipe", GameState.STATISTIC);
		Assert.Equal("0 1 4 2", Text("WinV") + " " + Text("LostV") + " " + Text("KillsV") + " " + Text("HeadshotsV"));
		Click("4Knife", GameState.STATISTIC);
		Assert.Equal("1 0 5 1", Text("WinV") + " " + Text("LostV") + " " + Text("KillsV") + " " + Text("HeadshotsV"));
		Click("5Challenge", GameState.STATISTIC);
		Assert.Equal("60 9", Text("ETime") + " " + Text("EKills"));
		Assert.False(Shown("Content2"));
		Click("6TimeOut", GameState.STATISTIC);
		Assert.Equal("11", Text("TimeKills"));
		Assert.False(Shown("Content3"));
	}

	[Fact]
	public void RankTabsShowTheirListAndTitleSwitchesNationAndFriends()
	{
		d = Play.Menu();
		// The rank scroll tabs sit on the main screen, so they keep MAIN. Each shows its own
		// scroll and hides the other two.
		Click("2NationRank", GameState.MAIN);
		Assert.True(Shown("RankScroll2") && !Shown("RankScroll1") && !Shown("RankScroll3"));
		Click("3FriendlRank", GameState.MAIN);
		Assert.True(Shown("RankScroll3") && !Shown("RankScroll2"));
		Click("1TotalRank", GameState.MAIN);
		Assert.True(Shown("RankScroll1") && !Shown("RankScroll3"));

		Click("3RankButton", GameState.RANK);
		Assert.True(Shown("CountryTitle") && !Shown("FriendTitle"));
		// Title switches between the country view and the friend view, swapping the icon, the
		// title and the rank each time.
		Click("Title", GameState.RANK);
		Assert.True(Shown("FriendIcon") && Shown("FriendTitle") && Shown("FriendRank") && !Shown("CountryRank"));
		Click("Title", GameState.RANK);
		Assert.True(Shown("CountryIcon") && !Shown("FriendIcon"));
	}

	[Fact]
	public void MainExitAndFeedBackReachTheDeviceAndKefuOpensAndCloses()
	{
		d = Play.Menu();
		// Exit and FeedBack keep MAIN and are seen only in the recorded device calls.
		Click("Exit", GameState.MAIN);
		Click("FeedBack", GameState.MAIN);
		Assert.Contains("OpenExitDialog", AndroidJavaObject.calls);
		Assert.Contains("FeedBack", AndroidJavaObject.calls);
		// Kefu opens with the mask, and XSprite closes both back to MAIN.
		Click("Kefu", GameState.KEFU);
		Assert.True(Shown("KefuPanel") && Shown("Mask"));
		Click("XSprite", GameState.MAIN);
		Assert.False(Shown("KefuPanel") || Shown("Mask"));
	}
}
