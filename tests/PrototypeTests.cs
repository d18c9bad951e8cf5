/*
 * Drives the prototype scenes "MyUI" and "Game" through the driver d. The one-argument Click here
 * fails with the button's name when the button is missing and waits 0.5 s so that tweens can
 * finish. Pages reads which of the listed pages is fully shown and treats any partial alpha as a
 * failure. Navigation is checked through GameControl.staList: top buttons add to it, and bottom
 * tabs and Back cut it back to MAIN. The other tests time animations: the gold counter, the cloud,
 * the map wipe, the billboard and the thumb on its arc.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>The prototype menu "MyUI" and game screen "Game", clicked through as a player does.</summary>
public class PrototypeTests : ScreenTests
{
	/// <summary>
	/// Pages joins the names in this order.
	/// </summary>
	static readonly string[] pages = { "MainPage", "CommunityPage", "RankPage", "StatisticsPage", "GoldPage", "LuckPage", "ShopPage" };

	/// <summary>
	/// Checks no game state, unlike the two-argument Click. The wait lets a fade finish before
	/// Pages reads alpha.
	/// </summary>
	static void Click(string name)
	{
		Assert.True(d.Click(name), name + " not on screen");
		d.Wait(0.5f);
	}
	static float Alpha(string name) { return d.Find(name).GetComponent<UIRect>().alpha; }
	/// <summary>The pages PlayShow shows (alpha 1), the others being at alpha 0.</summary>
	static string Pages()
	{
		List<string> on = new List<string>();
		foreach (string p in pages)
		{
			// A page caught in the middle of a fade fails here rather than counting as on or off.
			Assert.True(Alpha(p) == 0f || Alpha(p) == 1f, p + " half faded");
			if (Alpha(p) == 1f) on.Add(p);
		}
		return string.Join(",", on);
	}

	[Fact]
	public void BottomTabsShowOnePageHideTheFightHintAndResetNavigation()
	{
		d = Play.Scene("MyUI");
		Assert.Equal("MainPage", Pages());
		Assert.False(Shown("Fight")); // Delay hides it at Start and shows it after its delayTime
		d.Wait(1f);
		Assert.True(Shown("Fight"));
		// Moving to another tab hides the Fight hint again.
		Click("3RankButton2");
		Assert.Equal("RankPage", Pages());
		Assert.False(Shown("Fight"));
		Click("2CommunityButton2");
		Assert.Equal("CommunityPage", Pages());

		// When a bottom tab is clicked after Gold, staList drops back to MAIN alone, and the back
		// button, character bar and title are hidden.
		Click("GoldButton2");
		Click("4StatisticsButton2");
		Assert.Equal("StatisticsPage", Pages());
		Assert.Equal(new[] { UISTATE.MAIN }, GameControl.staList);
		Assert.Equal(1f, Alpha("StateBar"));
		Assert.False(Shown("BackButton") || Shown("CharacterBar") || Shown("Title"));
		Click("1MainButton2");
		Assert.Equal("MainPage", Pages());
	}

	[Fact]
	public void TopButtonsOpenTheirPageUnderItsTitleAndBackReturnsToMain()
	{
		d = Play.Scene("MyUI");
		Click("GoldButton2");
		Assert.Equal("GoldPage", Pages());
		// A top page fades the state bar out and shows the character bar, the back button and the
		// page title.
		Assert.Equal(0f, Alpha("StateBar"));
		Assert.True(Shown("CharacterBar") && Shown("BackButton"));
		Assert.Equal(UIString.GoldName, Text("Title"));
		Click("LuckButton2");
		Assert.Equal("LuckPage", Pages());
		Assert.Equal(UIString.LuckName, Text("Title"));
		// Luck opened from Gold replaces Gold, so the stack holds MAIN and LUCK rather than three
		// entries.
		Assert.Equal(new[] { UISTATE.MAIN, UISTATE.LUCK }, GameControl.staList);

		// Back returns to MAIN and brings the bottom state bar back.
		Click("BackButton");
		Assert.Equal("MainPage", Pages());
		Assert.Equal(new[] { UISTATE.MAIN }, GameControl.staList);
		Assert.Equal(1f, Alpha("StateBar"));
		Assert.False(Shown("BackButton") || Shown("CharacterBar") || Shown("Title"));

		Click("ShopButton2");
		Assert.Equal("ShopPage", Pages());
		Assert.Equal(UIString.ShopName, Text("Title"));
		Click("BackButton");
		Assert.Equal("MainPage", Pages());
	}

	[Fact]
	public void GoldPageShowsTheFirstPriceInDigitsAndItsButtonsHideThemselvesOrTheTip()
	{
		d = Play.Scene("MyUI");
		Click("GoldButton2");
		List<string> digits = new List<string>();
		// Reads the seven digit sprites N1 to N7 of the first price.
		for (int i = 1; i <= 7; i++) digits.Add(SpriteOf("Price1/N" + i));
		Assert.Equal("00 00 00 00 00 00 11", string.Join(" ", digits));
		// GoldNeed hides itself. TrialClose hides only the tip and leaves the price shown.
		Click("GoldNeed");
		Assert.False(Shown("GoldNeed"));
		Click("TrialClose");
		Assert.False(Shown("TrialTip"));
		Assert.True(Shown("Price1"));
	}

	[Fact]
	public void GoldCounterShowsItsSumInDigitSpritesAndAddsOneEachFrame()
	{
		d = Play.Scene("MyUI");
		System.Func<int> gold = () =>
		{
			string s = "";
			// Reads from Digit8 down to Digit1, skips hidden digits, and drops the first character
			// of each sprite name, so "55" gives 5.
			for (int i = 8; i >= 1; i--) if (Shown("Digit" + i)) s += SpriteOf("Digit" + i).Substring(1);
			return int.Parse(s);
		};
		int before = gold();
		// The range allows for the frames that have already run before the first read.
		Assert.InRange(before, 5017624, 5017640);
		Assert.False(Shown("Digit8"));
		Assert.Equal("55", SpriteOf("Digit7"));
		d.Wait(0.2f);
		// 0.2 s later the sum has grown by 10, one for each frame.
		Assert.Equal(before + 10, gold());
	}

	[Fact]
	public void HeaderButtonsSlideTheirPanelInOverTheCoverAndCloseBoth()
	{
		d = Play.Scene("MyUI");
		foreach (string p in new[] { "Set", "Email", "Sign", "Present" })
		{
			Click(p + "Button2");
			Assert.True(Shown(p + "Panel") && Shown("Cover"), p);
			Click("XSprite");
			Assert.False(Shown(p + "Panel") || Shown("Cover"), p);
		}

		Click("EmailButton2");
		Click("Ask");
		Assert.True(Shown("EmailInforPanel"));
		Assert.Equal(GameState.EMAILINFOR, GameR.gameState);
		Click("Verify");
		Assert.False(Shown("EmailInforPanel"));
		Assert.True(Shown("EmailPanel"));
	}

	[Fact]
	public void PlayPanelPagesWeaponsWipesInTheMapAndStartsTheGame()
	{
		d = Play.Scene("MyUI");
		Click("PlayButton");
		Assert.True(Shown("PlayPanel") && Shown("Cover"));
		Assert.Equal("1 / 3", Text("PageLabel"));
		// Before on page 1 stays on page 1, and three Next clicks from there stop at 3 / 3.
		Assert.True(d.Click("Before"));
		Assert.Equal("1 / 3", Text("PageLabel"));
		for (int i = 0; i < 3; i++) Assert.True(d.Click("Next"));
		Assert.Equal("3 / 3", Text("PageLabel"));
		// Gun2 opens the right frame, and Close hides it again.
		Click("Gun2");
		Assert.True(Shown("RightFrame"));
		Click("Close");
		Assert.False(Shown("RightFrame"));

		UISprite map = d.Find("Map").GetComponent<UISprite>();
		Assert.True(d.Click("Map3Button"));
		d.Wait(0.1f);
		// 0.1 s into the wipe the fill is still partial and the old map1 sprite is still shown.
		Assert.True(map.fillAmount < 1f && map.spriteName == "map1");
		Assert.True(d.Click("Map4Button")); // ignored until the wipe ends
		d.Wait(1f);
		// After the wipe the new sprite is completely filled, and the Map4 click made during the
		// wipe had no effect.
		Assert.Equal("map3", map.spriteName);
		Assert.Equal(1f, map.fillAmount);
		// Once the wipe has ended, a Map4 click is accepted.
		Click("Map4Button");
		d.Wait(0.5f);
		Assert.Equal("map4", map.spriteName);

		Click("StartButton");
		// StartButton loads the "Game" scene, whose pause button is then shown.
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.True(Shown("PauseButton"));
	}

	[Fact]
	public void CloudDriftsAndWrapsToItsOriginAfter800Units()
	{
		d = Play.Scene("MyUI");
		Transform yun = d.Find("Yun").transform;
		// The cloud moves about 400 units per second. After another second it has passed 800 and
		// wrapped back near its origin, between 0 and 60.
		float x = yun.localPosition.x;
		d.Wait(1f);
		Assert.InRange(yun.localPosition.x - x, 399f, 401f);
		d.Wait(1f);
		Assert.InRange(yun.localPosition.x, 0f, 60f);
	}

	[Fact]
	public void ModelViewportFitsTheCameraRectBetweenItsCorners()
	{
		d = Play.Scene("MyUI");
		Camera cam = d.Find("ModelCamera").GetComponent<Camera>();
		// The camera rect covers the middle half of the screen in each direction, checked to three
		// decimals.
		Assert.Equal(0.25f, cam.rect.x, 3);
		Assert.Equal(0.25f, cam.rect.y, 3);
		Assert.Equal(0.5f, cam.rect.width, 3);
		Assert.Equal(0.5f, cam.rect.height, 3);
		Assert.Equal(0.5f, cam.orthographicSize, 3);
	}

	[Fact]
	public void GamePausePanelTogglesMusicAndSoundResumesAndExitsToTheMenu()
	{
		d = Play.Scene("Game");
		Click("PauseButton");
		Assert.True(Shown("PausePanel") && Shown("CoverPanel"));
		// Each sound switch swaps to its other icon and back again.
		Click("MusicOn");
		Assert.True(Shown("MusicOff") && !Shown("MusicOn"));
		Click("MusicOff");
		Assert.True(Shown("MusicOn") && !Shown("MusicOff"));
		Click("MusicEffectOn");
		Assert.True(Shown("MusicEffectOff") && !Shown("MusicEffectOn"));
		Click("MusicEffectOff");
		Assert.True(Shown("MusicEffectOn") && !Shown("MusicEffectOff"));
		Click("ContinueButton");
		Assert.False(Shown("PausePanel") || Shown("CoverPanel"));

		Click("PauseButton");
		// Exit on the pause panel loads "MyUI", with its main tab shown.
		Click("ExitButton");
		Assert.Equal("MyUI", Application.loadedLevelName);
		Assert.True(Shown("1MainButton2"));
	}

	[Fact]
	public void AmiPanelOpensAndKeepsAMovedThumbOnItsArc()
	{
		d = Play.Scene("Game");
		// The thumb is hidden until AmiButton opens the panel.
		Assert.False(Shown("Thumb"));
		Click("AmiButton");
		Transform thumb = d.Find("Thumb").transform;
		Assert.True(d.Drag("Thumb", 0f, 77.5f)); // half way up
		d.Wait(0.1f);
		// After the drag the thumb is held on the arc, at x of about 123.1 and turned -17 degrees
		// about z.
		Assert.InRange(thumb.localPosition.x, 123.1f, 123.15f);
		Assert.True(Quaternion.Angle(thumb.rotation, Quaternion.Euler(0f, 0f, -17f)) < 0.01f);
	}

	[Fact]
	public void BillboardFacesTheMainCameraAndSpins()
	{
		d = Play.Scene("Game");
		BBFull bb = (BBFull)Object.FindObjectOfType(typeof(BBFull));
		// The billboard uses the main camera.
		Assert.Equal("MainCamera", bb._Camera.name);
		float rot = bb._Rot;
		d.Wait(1f);
		// _Rot grows by about 90 degrees per second. The final rotation is the look toward the
		// camera followed by _Rot about z.
		Assert.InRange(bb._Rot - rot, 89f, 91f);
		Quaternion facing = Quaternion.LookRotation(bb._Camera.transform.position - bb.transform.position);
		Assert.True(Quaternion.Angle(bb.transform.rotation, facing * Quaternion.Euler(0f, 0f, bb._Rot)) < 0.1f);
	}

	[Fact]
	public void WeaponXmlPathIsEmptySoLoadingLogsTheFailure()
	{
		// Debug.output is swapped for the log list while WeaponManager.Instance is first read, and
		// the finally block puts it back.
		List<string> log = new List<string>();
		System.Action<string> output = Debug.output;
		Debug.output = log.Add;
		try { Assert.NotNull(WeaponManager.Instance); }
		finally { Debug.output = output; }
		// Loading logs an ArgumentException, and no weapon with id 1 is found.
		Assert.Contains(log, l => l.Contains("System.ArgumentException"));
		Assert.Null(WeaponManager.Instance.GetWeaponById(1));
	}
}
