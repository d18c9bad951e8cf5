/*
 * Plays rounds through the HUD and checks what the player sees. Each test starts a round with
 * Start, whose optional callback sets guns, enemy count or coins before play begins. It then
 * clicks, presses, drags and waits on the Driver, and reads HUD labels, the shown message, player
 * and weapon state, GameR.gameState and the enemies' role states. Time moves only through d.Wait,
 * so every assertion depends on the wait before it. Tests that change static settings such as
 * TimeModeTime or GameR.bSound set them back before they end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static RoundTests;

/// <summary>Issue 9: the HUD, pause, recommendations and enemies as a player meets them in a round.</summary>
public class HudTests
{
	/// <summary>
	/// Looks a label up under PlayPanel of the play UI. A missing label throws a
	/// NullReferenceException rather than returning null, so a renamed HUD element fails the test
	/// at once.
	/// </summary>
	static string Hud(string name) { return PlayUI.playUIScript.transform.Find("PlayPanel/" + name).GetComponent<UILabel>().text; }
	/// <summary>
	/// Gives null while the message label is hidden, so Assert.Null(Msg()) means no message
	/// appeared since the last Click hid it.
	/// </summary>
	static string Msg() { return ShowMessage.msg.msgLabel.gameObject.activeSelf ? ShowMessage.msg.msgLabel.text : null; }
	static WeaponR Gun() { return GameR.weaponManager.GetCurSelectWeapon(); }

	/// <summary>
	/// Hides the message label before clicking, so a message left from an earlier step cannot
	/// satisfy a later Msg check. The click must hit a widget, and the default 0.1 s wait gives the
	/// click's effect time to reach the HUD.
	/// </summary>
	static void Click(Driver d, string name, float wait = 0.1f)
	{
		ShowMessage.msg.msgLabel.gameObject.SetActive(false);
		Assert.True(d.Click(name));
		d.Wait(wait);
	}

	/// <summary>
	/// Tests Medical, Reload, Clips and SwitchGun against the gun in hand: main gun 0 is in hand
	/// and sub gun 3 is the one SwitchGun swaps to.
	/// </summary>
	[Fact]
	public void MedicalHealsFortyAndReloadClipsAndSwitchGunFollowTheGunInHand()
	{
		Driver d = Start(GameMode.CompetitiveMode, () =>
		{
			PlayerRManager.player.setCurSelectedMainGun(0);
			PlayerRManager.player.setCurSelectedGun(0);
			PlayerRManager.player.setCurSelectedSubGun(3);
		});
		// After 50 damage, one Medical click must show 90, which is 100 − 50 + 40.
		PlayerRManager.player.playerManager.ApplyDamage(50);
		Click(d, "Medical");
		Assert.Equal(new[] { "90", "0/2" }, new[] { Hud("BloodLabel"), Hud("KillCount") });
		d.Wait(0.5f);
		Assert.Equal("30/2", Hud("GunClip"));
		// Reload with a full magazine changes nothing, so the label stays 30/2.
		Click(d, "Reload", 2f);
		Assert.Equal("30/2", Hud("GunClip"));
		// The drag aims the view before firing, and a 0.02 s press fires exactly one shot, taking
		// bullets from 30 to 29.
		d.Drag(0, 100);
		d.Press("Fire");
		d.Wait(0.02f);
		d.Release("Fire");
		Assert.Equal("29/2", Hud("GunClip"));
		d.Wait(0.6f);
		// Reload after the shot refills the magazine to 30 and uses one clip, taking clips from 2
		// to 1.
		Click(d, "Reload", 2f);
		Assert.Equal(new[] { 30, 1 }, new[] { Gun().bullets, Gun().clips });
		Assert.Equal("30/1", Hud("GunClip"));
		// Clips adds five clips, 1 → 6, and coins must then read 170.
		Click(d, "Clips");
		Assert.Equal(new[] { "30/6", "170" }, new[] { Hud("GunClip"), Hud("CoinsCount") });

		// The player model's name carries the weapon index, so Player3(Clone) shows that sub gun 3
		// is now in hand.
		Click(d, "SwitchGun", 0.6f);
		Assert.Equal("Player3(Clone)", GameObject.FindWithTag("Player").name);
		// A reload with gun 3 in hand must show no message.
		Click(d, "Reload");
		Assert.Null(Msg());
		Click(d, "SwitchGun", 0.6f);
		Assert.Equal(0, PlayerRManager.player.curSelectedGun);
		// With both clips and bullets at zero, Reload is refused with noBullets.
		Gun().setClips(0, false);
		Gun().setBullets(0, false);
		Click(d, "Reload");
		Assert.Equal(GameStringR.noBullets, Msg());
	}

	[Fact]
	public void SwitchGunWithNoMainGunCyclesTheSubGunAndTheGrenade()
	{
		Driver d = Start(GameMode.CompetitiveMode); // first run: no main gun (13), sub gun 11 in hand
		// With no main gun, SwitchGun goes from sub gun 11 to the grenade and then back to 11.
		Click(d, "SwitchGun", 0.6f);
		Assert.Equal((int)GUNS.BOMB, PlayerRManager.player.curSelectedGun);
		Click(d, "SwitchGun", 0.6f);
		Assert.Equal(11, PlayerRManager.player.curSelectedGun);
	}

	/// <summary>
	/// Tests Medical, Clips, Grenade and Decoy in zombie mode at player level 1 with 1000 coins.
	/// </summary>
	[Fact]
	public void MedicalClipsGrenadeAndDecoyHealThrowCoolAndBuy()
	{
		Driver d = Start(GameMode.ZombieMode, () =>
		{
			PlayerRManager.player.setLevel(1);
			PlayerRManager.player.setCoins(1000);
		});
		PlayerR p = PlayerRManager.player;
		PropR medical = GameR.propManager.getMedical(), decoy = GameR.propManager.getDecoy(), grenade = GameR.propManager.getCurSelectedGrenades();
		float full = ZombieQModeManager.fullCrystalBlood;
		// Full blood is 100 plus the level-1 defence, and the round starts at full.
		Assert.Equal(100 + NumericalZombieModeManager.getPlayerDefense(1, 1), full);
		Assert.Equal(full, p.blood);
		// At full blood Medical uses nothing, so the count stays 1.
		Click(d, "Medical");
		Assert.Equal(1, medical.count);
		p.playerManager.ApplyDamage(100);
		Click(d, "Medical");
		// Medical heals 40% of full. If full were 110, the blood would be 110 − 100 + 44 = 54.
		Assert.Equal(full - 100 + full * 0.4f, p.blood, 3);
		Click(d, "Medical");
		// With no Medical left, the third click costs 100 coins (1000 → 900) and leaves five.
		Assert.Equal(new[] { 5, 900 }, new[] { medical.count, p.coins });
		Click(d, "Medical");
		// The fourth click uses one (5 → 4) and raises blood only up to full, never past it.
		Assert.Equal(new[] { full, 4 }, new[] { p.blood, medical.count });
		Assert.Equal("X4", Hud("MedicalCount"));

		// At five clips the first Clips click is free and the second costs one clipPrice. Each
		// click adds five clips, so 5 + 5 + 5 = 15.
		Gun().setClips(5, false);
		Click(d, "Clips");
		Click(d, "Clips");
		Assert.Equal(new[] { 15, 900 - Gun().clipPrice }, new[] { Gun().clips, p.coins });

		// Grenade switches the hand to weapon 12.
		Click(d, "Grenade", 0.6f);
		Assert.Equal("Player12(Clone)", GameObject.FindWithTag("Player").name);
		// Holding Fire for 1.5 s throws one grenade, which leaves one Bomb(Clone) tagged EF.
		// Holding on during the cool-down shows gCooling.
		d.Press("Fire");
		d.Wait(1.5f);
		d.Release("Fire");
		Assert.Equal(GameStringR.gCooling, Msg());
		Assert.Equal(2, grenade.count);
		Assert.Single(GameObject.FindGameObjectsWithTag("EF"), g => g.name == "Bomb(Clone)");

		// Two Decoy clicks leave four decoys and place the egg ahead of the player on z. Every
		// enemy then switches to FindingEggObj.
		Click(d, "Decoy");
		Click(d, "Decoy", 0.5f);
		Assert.Equal(4, decoy.count);
		Assert.True(Egg.eggTran.position.z > GameObject.FindWithTag("PlayerObj").transform.position.z);
		Assert.All(Enemies(), z => Assert.Equal(RoleState.FindingEggObj, z.roleState));
		// A third click during the decoy cool-down gives eCooling.
		Click(d, "Decoy");
		Assert.Equal(GameStringR.eCooling, Msg());
		// After 10 s the egg is gone, and no enemy is still finding or fighting it.
		d.Wait(10f);
		Assert.False(Egg.bHasEgg);
		Assert.All(Enemies(), z => Assert.DoesNotContain(z.roleState, new[] { RoleState.FindingEggObj, RoleState.FightingEggObj }));
	}

	/// <summary>
	/// Tests the sniper scope on gun 8 against a single enemy: the FOV slider while scoped, then
	/// crouch and jump.
	/// </summary>
	[Fact]
	public void SniperScopeFovSliderCrouchAndJumpChangeTheView()
	{
		Driver d = Start(GameMode.CompetitiveMode, () =>
		{
			GameR.modeManager.SetEnemyCount(1);
			PlayerRManager.player.setCurSelectedSubGun(8);
			PlayerRManager.player.setCurSelectedGun(8);
		});
		// The wait lets gun 8's model come up before the scope is used.
		d.Wait(0.6f);
		PlayerRManager m = PlayerRManager.player.playerManager;
		// Scoping hides the gun model, shows the Sight overlay and sets the camera to GameR.fov.
		Click(d, "Sniper");
		Assert.True(m.bSight);
		Assert.Equal(GameR.fov, Camera.main.fov);
		Assert.NotNull(d.Find("Sight"));
		Assert.False(m.gunObject.activeSelf);
		// The slider maps onto 37 degrees above fovmin, so 0.5 gives fovmin + 18.5, and the scoped
		// camera follows it.
		PlayUI.playUIScript.cameraFovS.value = 0.5f;
		Assert.Equal(0.5f * 37 + GameR.fovmin, GameR.fov);
		Assert.Equal(GameR.fov, Camera.main.fov);
		// Unscoping sets the camera back to 60 and removes the Sight overlay.
		Click(d, "Sniper");
		Assert.Equal(new object[] { false, 60f, null }, new object[] { m.bSight, Camera.main.fov, d.Find("Sight") });

		Transform body = GameObject.FindWithTag("PlayerObj").transform, view = m.playerController.transform;
		float y = view.position.y;
		// Crouch lowers the view by 0.5. A jump while crouched leaves the body on the ground.
		Click(d, "Crouch");
		Assert.Equal(y - 0.5f, view.position.y, 3);
		Click(d, "Jump", 0.3f);
		Assert.Equal(0f, body.position.y);
		// Crouch again restores the view height, and a jump then lifts the body above 0.5 and
		// lands it within 1 s.
		Click(d, "Crouch");
		Assert.Equal(y, view.position.y, 3);
		Click(d, "Jump", 0.3f);
		Assert.True(body.position.y > 0.5f);
		d.Wait(1f);
		Assert.Equal(0f, body.position.y, 3);
	}

	/// <summary>
	/// Tests that a drag turns the view by its length, the camera FOV and the sensitivity, and that
	/// it spreads the crosshair.
	/// </summary>
	[Fact]
	public void DragTurnsTheViewBySensitivityAndFovAndSpreadsTheCrosshair()
	{
		Driver d = Start(GameMode.CompetitiveMode, () => GameR.modeManager.SetEnemyCount(1));
		Transform view = PlayerRManager.player.playerController.transform, line = GamePlayR.arm.arms[0];
		// Yaw adds up over both passes because each drag turns further from where the last one
		// left the view.
		float yaw = 0;
		foreach (float sensitivity in new[] { 0.35f, 0.7f })
		{
			GameR.SetSensitivityValue(sensitivity);
			d.Drag(100, 0);
			// At FOV 60 and sensitivity 0.35, a 100-point drag turns 100 × 60 × 0.0167 × 0.35 ≈
			// 35.07 degrees.
			yaw += 100 * Camera.main.fov * 0.0167f * sensitivity;
			Assert.Equal(yaw, view.eulerAngles.y, 2);
			Assert.True(line.localPosition.y > ArmR.lSize);
			d.Wait(0.5f);
			Assert.Equal(ArmR.lSize, line.localPosition.y);
			// Moving the slider changes the FOV, so the second pass also checks that the turn
			// scales with FOV.
			PlayUI.playUIScript.cameraFovS.value = 0.5f;
		}
	}

	/// <summary>
	/// Tests the pause screen: it freezes enemies, toggles sound, stores sensitivity on Resume and
	/// exits to the menu.
	/// </summary>
	[Fact]
	public void PauseFreezesTogglesSoundStoresSensitivityAndExitsToTheMenu()
	{
		Driver d = Start(GameMode.CompetitiveMode, () => GameR.modeManager.SetEnemyCount(1));
		AudioSource music = GameObject.Find("GameSoundManagerPlay").GetComponent<AudioSource>();
		Click(d, "Pause");
		// The enemy's position is taken after pausing so that the 1 s wait can show it does not
		// move.
		Vector3 at = Enemies()[0].transform.position;
		Click(d, "MOn", 1f);
		Assert.Equal(new object[] { GameState.PAUSE, false, at }, new object[] { GameR.gameState, GameR.bSound, Enemies()[0].transform.position });
		// Slider 0.5 must give a sensitivity of 0.6. Resume then writes that value to PlayerPrefs
		// under sensitivityStr.
		d.Find("Sensitivity").GetComponent<UISlider>().value = 0.5f;
		Assert.Equal(0.6f, GameR.sensitivityValue, 3);
		Click(d, "Resume");
		Assert.Equal(0.6f, PreviewLabs.PlayerPrefs.GetFloat(GameR.sensitivityStr, 0), 3);
		Assert.Equal(new object[] { GameState.GAMEPLAY, false }, new object[] { GameR.gameState, music.isPlaying });
		// MOff turns sound back on, and the round music plays again after Resume.
		Click(d, "Pause");
		Click(d, "MOff");
		Click(d, "Resume");
		Assert.True(GameR.bSound && music.isPlaying);
		// Exit loads the "UI" scene, where the menu's own sound manager must be playing.
		Click(d, "Pause");
		Click(d, "Exit", 1f);
		Assert.Equal("UI", Application.loadedLevelName);
		Assert.True(GameObject.Find("GameSoundManager").GetComponent<AudioSource>().isPlaying);
	}

	/// <summary>
	/// Tests the recommended-weapon prompt: it is closed once, refused once for lack of coins, then
	/// bought. The test also opens and closes the coin and gift panels.
	/// </summary>
	[Fact]
	public void RecommendedWeaponUnlocksWithCoinsAndTheCoinAndGiftPanelsOpenAndClose()
	{
		Driver d = Start(GameMode.CompetitiveMode, () => GameR.modeManager.SetEnemyCount(1));
		d.Wait(0.6f);
		int tj = 0;
		WeaponR wp = null;
		for (int i = 0; i < 2; i++)
		{
			// The recommended weapon is found by matching its sprite. The index is recomputed on
			// each pass because the recommendation may change after a close.
			tj = Array.FindIndex(WeaponManagerR.wpAll, w => GameR.weaponManager.GetWeapon(w).spriteName == PlayUI.playUIScript.tjWpSprite.spriteName);
			wp = GameR.weaponManager.GetWeapon(tj);
			Click(d, "RecommandWP");
			Assert.Equal(new object[] { GameState.WPTJ, wp.name, wp.price + GameStringR.coins },
				new object[] { GameR.gameState, d.Find("GunName").GetComponent<UILabel>().text, d.Find("Price").GetComponent<UILabel>().text });
			// The first pass closes with OK and returns to GAMEPLAY. The second tries Unlock
			// without enough coins, which keeps the prompt open and shows noCoins.
			Click(d, i == 0 ? "OK" : "Unlock");
			Assert.Equal(i == 0 ? GameState.GAMEPLAY : GameState.WPTJ, GameR.gameState);
		}
		Assert.Equal(GameStringR.noCoins, Msg());
		// With price + 10 coins, the unlock leaves exactly 10 coins, activates the weapon and puts
		// it in hand.
		PlayerRManager.player.setCoins(wp.price + 10);
		Click(d, "Unlock");
		Assert.Equal(new object[] { true, 10, "Player" + tj + "(Clone)", GameState.GAMEPLAY },
			new object[] { wp.active, PlayerRManager.player.coins, GameObject.FindWithTag("Player").name, GameR.gameState });

		Click(d, "AddCoins");
		Click(d, "BuySprite1");
		Assert.Equal(GameState.GOLD, GameR.gameState);
		// Buying coins records a platform call on AndroidJavaObject. PayItem then delivers the
		// payment as the platform's reply would, which takes coins from 10 to 5260.
		Assert.Contains("openPay b5250c", AndroidJavaObject.calls);
		GameObject.FindWithTag("AndroidToU3d").GetComponent<Purchase>().PayItem("b5250c");
		Assert.Equal("5260", Hud("CoinsCount"));
		// Each XSprite closes the open panel: first the coin panel, then NewGift, after which the
		// state returns to GAMEPLAY.
		Click(d, "XSprite");
		Click(d, "NewGift");
		Assert.Equal(GameState.NEWGIFT, GameR.gameState);
		Click(d, "XSprite");
		Assert.Equal(GameState.GAMEPLAY, GameR.gameState);
	}

	[Fact]
	public void TimeModeClockCountsDownAndTheRoundIsWonAtZero()
	{
		// The round clock is shortened to 3 s, and the finally block sets it back to 120 so other
		// tests get the usual length.
		TimeModeManager.TimeModeTime = 3;
		try
		{
			Driver d = Start(GameMode.TimeMode);
			Assert.Equal("3", Hud("Time"));
			d.Wait(1f);
			Assert.Equal("2", Hud("Time"));
			// When the clock reaches zero the round ends in QGAMEOVER as a win. Up to 3 s are
			// allowed for this.
			WaitFor(d, () => GameR.gameState == GameState.QGAMEOVER, 3f);
			Assert.Equal("0", Hud("Time"));
			Assert.True(GameR.gameManager.bWin);
		}
		finally { TimeModeManager.TimeModeTime = 120; }
	}

	/// <summary>
	/// Tests that gangsters hide, fight, reload, search and come back, and that enemy sounds play
	/// only with sound on. It then tests that a sniper's hits land at the start of its animation.
	/// </summary>
	[Fact]
	public void GangstersHideFightReloadSearchComeBackAndSnipersFireOnTheirAnimation()
	{
		// A round where a gangster starts behind the wall (HidePoint4, x 0), out of the player's sight.
		Driver d;
		// Rounds are restarted until some enemy stands within 1.5 of x 0. One armour is set in the
		// callback before each round.
		do d = Start(GameMode.CompetitiveMode, () =>
		{
			GameR.modeManager.SetEnemyCount(6);
			GameR.propManager.getArmor(0).setCount(1, false);
		});
		while (!Enemies().Exists(r => Mathf.Abs(r.transform.position.x) < 1.5f));
		List<RoleImp> g = Enemies();
		RoleState[] was = g.ConvertAll(r => r.roleState).ToArray();
		// These transitions, written as "Old>New" role states, must all be seen at least once.
		HashSet<string> seen = new HashSet<string>(), ways = new HashSet<string> { "Idle>Hide", "Fighting>Reload", "Reload>Fighting",
			"Fighting>FindingPlayer", "FindingPlayer>Fighting" };
		bool heard = false;
		// Runs at most 2000 steps of 0.02 s, which is 40 s, and stops early once every transition
		// has been seen and some enemy sound was heard.
		for (int f = 0; f < 2000 && !(heard && ways.IsSubsetOf(seen)); f++)
		{
			// Sound stays off for the first 150 steps (3 s). While it is off, no enemy AudioSource
			// may be playing.
			GameR.bSound = f >= 150;
			d.Wait(0.02f);
			// Healing below 50 blood keeps the player alive for the whole run.
			if (PlayerRManager.player.blood < 50) d.Click("Medical");
			for (int i = 0; i < g.Count; i++)
			{
				if (g[i].roleState != was[i]) seen.Add(was[i] + ">" + g[i].roleState);
				was[i] = g[i].roleState;
				bool playing = g[i].GetComponent<AudioSource>().isPlaying;
				Assert.True(GameR.bSound || !playing);
				heard |= playing;
			}
		}
		Assert.Subset(seen, ways);
		Assert.True(heard);

		// A sniper round with 3 enemies. The first enemy found fighting becomes the only one that
		// can hit, with attack force 1.
		d = Start(GameMode.SniperMode, () => GameR.modeManager.SetEnemyCount(3));
		WaitFor(d, () => Enemies().Exists(r => r.roleState == RoleState.Fighting), 10f);
		RoleImp s = Enemies().Find(r => r.roleState == RoleState.Fighting);
		Enemies().ForEach(r => r.SetHitPlayRandom(r == s ? 1 : 0));
		s.SetAttackforce(1);
		List<float> shots = new List<float>();
		for (int f = 0; f < 1500 && shots.Count < 3; f++)
		{
			float blood = PlayerRManager.player.blood;
			d.Wait(0.02f);
			// Each drop in blood while s is fighting records how far s's current animation had
			// played.
			if (PlayerRManager.player.blood < blood && s.roleState == RoleState.Fighting) shots.Add(s.animation[s.curAnim].time);
		}
		Assert.True(shots.Count >= 3);
		// Every hit must fall at animation time 0, on the frame s's animation starts.
		Assert.All(shots, t => Assert.Equal(0f, t));
	}

	/// <summary>
	/// Tests zombies in time mode: they chase, react to hits, attack, and make sound only when
	/// sound is on.
	/// </summary>
	[Fact]
	public void ZombiesChaseReactToHitsAttackAndSoundOnlyWithSoundOn()
	{
		Driver d = Start(GameMode.TimeMode);
		List<RoleImp> z = Enemies();
		Assert.All(z, r => Assert.Equal(RoleState.FindingPlayer, r.roleState));
		d.Wait(0.5f);
		RoleImp one = null;
		// The first pass runs with sound on and the second with sound off, each against a
		// different zombie.
		foreach (bool sound in new[] { true, false })
		{
			GameR.bSound = sound;
			// Zombies are sorted by distance from the world origin. The nearest one still chasing,
			// other than the last pass's target, is chosen, and on the first pass `one` is null.
			z.Sort((a, b) => a.transform.position.sqrMagnitude.CompareTo(b.transform.position.sqrMagnitude));
			one = z.Find(r => r != one && r.roleState == RoleState.FindingPlayer);
			// Fires up to five shots at the zombie's Body until it enters Hited. Its hit sound
			// must play only when bSound is on.
			for (int i = 0; i < 5 && one.roleState != RoleState.Hited; i++) Fire(d, one.transform.Find("Body"));
			Assert.Equal(RoleState.Hited, one.roleState);
			Assert.Equal(sound, one.GetComponent<AudioSource>().isPlaying);
			// After 0.6 s the zombie is back to chasing or fighting.
			d.Wait(0.6f);
			Assert.Contains(one.roleState, new[] { RoleState.FindingPlayer, RoleState.Fighting });
		}
		GameR.bSound = true;
		// Up to 10 s are allowed for some zombie to start fighting. Its attack must then lower the
		// player's blood within 1.1 s.
		WaitFor(d, () => z.Exists(r => r.roleState == RoleState.Fighting), 10f);
		float blood = PlayerRManager.player.blood;
		d.Wait(1.1f);
		Assert.True(PlayerRManager.player.blood < blood);
	}
}
