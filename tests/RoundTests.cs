/*
 * Plays rounds on "map1" the way a player would. Start applies the mode and any menu choices,
 * loads the scene through ProgressUI, and waits for the player manager. Aim turns the camera-space
 * offset to a target into drag distances, and Fire presses and releases the HUD fire button.
 * Enemies collects the tagged roles at the moment it is called, so a list taken earlier keeps its
 * members after they die. WaitFor fails the test if its condition never holds, and loops carry
 * caps so a stuck round ends. Tests that shorten TimeModeTime restore it in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Issue 8: rounds in the play scene "map1", played through the HUD and finger drags.</summary>
public class RoundTests
{
	/// <summary>The menu's choices (setup), then "map1" loaded as ProgressUI loads it, on the default random.</summary>
	internal static Driver Start(GameMode mode, Action setup = null)
	{
		// Setup runs after the mode is chosen but before the scene loads, so the new round reads
		// the changed guns, props and counts.
		Driver d = Play.Menu();
		GameR.modeManager.setCurMode(mode);
		if (setup != null) setup();
		ProgressUI.progressUIScript.ShowProgressUI();
		WaitFor(d, () => PlayerRManager.player.playerManager, 1f);
		return d;
	}

	internal static List<RoleImp> Enemies()
	{
		List<RoleImp> e = new List<RoleImp>();
		// Gangsters are added before zombies, so Enemies()[0] is a gangster whenever one exists.
		foreach (string tag in new[] { "Gangsters", "Zombie" })
			foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag)) e.Add(go.GetComponent<RoleImp>());
		return e;
	}

	/// <summary>Drags the view (degrees per pixel: fov x 0.0167 x sensitivity) until the crosshair is on t.</summary>
	internal static void Aim(Driver d, Transform t)
	{
		// Each pass measures the offset again from the camera as it stands then. A drag that fell
		// short, or a target that moved, is corrected by the next pass.
		for (int i = 0; i < 3; i++)
		{
			Transform cam = Camera.main.transform;
			// In camera space x is right, y is up and z is forward. So Atan2(x, z) is the yaw to
			// the target, and Atan2(y, horizontal length) is its pitch.
			Vector3 l = cam.InverseTransformDirection(t.position - cam.position);
			// For example, a 60 degree fov at sensitivity 1 gives about 1.0 degree per pixel, so a
			// target 30 degrees to the right needs a drag of about 30 pixels.
			float perPixel = Camera.main.fov * 0.0167f * GameR.sensitivityValue;
			d.Drag(Mathf.Atan2(l.x, l.z) * Mathf.Rad2Deg / perPixel, Mathf.Atan2(l.y, new Vector2(l.x, l.z).magnitude) * Mathf.Rad2Deg / perPixel);
		}
	}

	/// <summary>One shot (or a short burst) with the fire button at the target, once the crosshair has closed.</summary>
	internal static void Fire(Driver d, Transform t, float hold = 0.02f)
	{
		Aim(d, t);
		d.Wait(0.1f);
		d.Press("Fire");
		d.Wait(hold);
		d.Release("Fire");
	}

	internal static void KillAll(Driver d)
	{
		// The loop fires at most 300 times and stops as soon as the round leaves GAMEPLAY, whether
		// the round was won or lost.
		for (int i = 0; i < 300 && GameR.gameState == GameState.GAMEPLAY; i++)
			if (Enemies().Count > 0) Fire(d, Enemies()[0].headObj, 0.3f); else d.Wait(0.2f);
	}

	internal static void WaitFor(Driver d, Func<bool> done, float seconds)
	{
		// The condition is checked before each 0.1 s wait, so one that already holds costs no
		// time.
		for (float t = 0; t < seconds && !done(); t += 0.1f) d.Wait(0.1f);
		Assert.True(done());
	}

	[Fact]
	public void EachModeStartsWithItsMapGunArmorGlovesAndEnemies()
	{
		// Every mode gets the same choices, except that knife mode gets sub gun 3 instead of 8.
		foreach (GameMode mode in Enum.GetValues(typeof(GameMode)))
		{
			Start(mode, () =>
			{
				PlayerRManager.player.setCurSelectedMainGun(0);
				PlayerRManager.player.setCurSelectedGun(0);
				PlayerRManager.player.setCurSelectedSubGun(mode == GameMode.KnifeMode ? 3 : 8);
				GameR.propManager.getArmor(0).setCount(1, false);
				GameR.propManager.setCurSelectedGlove(2);
				GameR.propManager.getGlove(2).setCount(1, false);
				GameR.modeManager.SetEnemyCount(3);
			});
			// Sniper mode plays sub gun 8, knife mode plays 3, and the other modes play main gun
			// 0. The number names the prefab, for example Player8(Clone).
			int gun = mode == GameMode.SniperMode ? 8 : mode == GameMode.KnifeMode ? 3 : 0;
			Assert.Single(GameObject.FindGameObjectsWithTag("MAP"));
			Assert.Equal(GameObject.Find("PlayerPos1").transform.position, GameObject.FindWithTag("PlayerObj").transform.position);
			Assert.Equal("Player" + gun + "(Clone)", GameObject.FindWithTag("Player").name);
			Assert.Equal(150f, PlayerRManager.player.blood);
			// With glove 2 held, lSize reads 8. Compare 16 with glove 0 in the bought-armor test.
			Assert.Equal(8f, ArmR.lSize);
			List<RoleImp> e = Enemies();
			int ai = GameR.modeManager.GetEnemeyAI();
			switch (mode)
			{
				case GameMode.ZombieMode:
					// At level 1 the counters hold one zombie, one medium boss and one boss, yet
					// Enemies() finds only two roles at the start.
					Assert.Equal(new[] { 1, 1, 1 }, new[] { ZombieQModeManager.zombiesCount, ZombieQModeManager.mediumBossCount, ZombieQModeManager.bossCount });
					Assert.Equal(2, e.Count);
					Assert.Equal(NumericalZombieModeManager.getHp(1, ZMB.Zombie), e.Find(z => ((ZombieQ)z).GetZmb() == ZMB.Zombie).blood);
					break;
				case GameMode.EliteMode:
					Assert.Equal(4, e.Count);
					Assert.Single(e, r => r is GangsterQ);
					break;
				case GameMode.TimeMode:
					Assert.InRange(e.Count, 4, 6);
					Assert.All(e, r => Assert.IsType<ZombieQ>(r));
					break;
				default:
					Assert.Equal(3, e.Count);
					GangsterQ g = (GangsterQ)e[0];
					// Outside sniper and knife mode, gtType is compared with itself, so only those
					// two modes have their type checked.
					Assert.Equal(mode == GameMode.SniperMode ? GType.GTSNIPER : mode == GameMode.KnifeMode ? GType.GTKNIFE : g.gtType, g.gtType);
					Assert.Equal(mode == GameMode.SniperMode, g is GangsterSniperQ);
					Assert.Equal(mode == GameMode.SniperMode ? NumericalSniperModeManager.getHitRate(ai) : mode == GameMode.KnifeMode
						? NumericalKnifeModeManager.getHitRate(ai) : NumericalCompetitiveModeManager.getHitRate(ai), g.hitPlayRandom);
					break;
			}
		}
	}

	[Fact]
	public void HeldFireHitsThroughTheCrosshairAndAKillCountsWithItsReward()
	{
		Driver d = Start(GameMode.CompetitiveMode, () =>
		{
			GameR.propManager.setCurSelectedGlove(2);
			GameR.propManager.getGlove(2).setCount(1, false);
		});
		WaitFor(d, () => Enemies().Exists(r => r.roleState == RoleState.Fighting), 5f);
		List<RoleImp> all = Enemies();
		RoleImp g = all.Find(r => r.roleState == RoleState.Fighting);
		// Blood is summed over all enemies, so a shot that hurts someone other than g still
		// counts.
		Func<float> blood = () => all.ConvertAll(r => r.blood).Sum();
		d.Wait(0.5f);
		float power = GameR.weaponManager.GetCurSelectWeapon().attackPower, before = blood();
		List<float> losses = new List<float>();
		// No shot is fired while g runs or walks. The 200-pass cap ends the loop if g never dies.
		for (int i = 0; i < 200 && g.roleState != RoleState.Die; i++)
		{
			if (g.curAnim.StartsWith("run") || g.curAnim.StartsWith("walk")) { d.Wait(0.1f); continue; }
			// The head until a head shot lands (the crosshair's spread or the wall's edge can take a shot), then the body.
			Fire(d, losses.Contains(2 * power) ? g.transform.Find("Body") : g.headObj);
			// Each entry is the blood one shot took: 0 for a miss, power for a body hit, 2 * power
			// for a head hit.
			losses.Add(before - blood());
			before = blood();
		}
		// The last entry is left out, because the killing shot can take less than a full hit when
		// little blood was left.
		Assert.All(losses.GetRange(0, losses.Count - 1), l => Assert.Contains(l, new[] { 0f, power, 2 * power }));
		Assert.Contains(2 * power, losses);
		// shoothited counts only the shots that took blood.
		Assert.Equal(losses.FindAll(l => l > 0).Count, PlayerRManager.player.shoothited);
		Assert.Equal(all.FindAll(r => r.roleState == RoleState.Die).Count, GangsterQModeManager.killedCount);
		Assert.Equal(NumericalCompetitiveModeManager.rewardCoins(GangsterQModeManager.killedCount, GangsterQModeManager.headshots,
			GameR.modeManager.GetEnemeyAI()), GameManagerR.rewardCoins);
	}

	[Fact]
	public void KillingEveryZombieWinsStoresStarsAndOpensTheNextLevel()
	{
		// The progress is set to 0.9, so this round's experience carries it past 1.
		Driver d = Start(GameMode.ZombieMode, () => PlayerRManager.player.setForceProcess(0.9f));
		for (int i = 0; i < 100 && ZombieQModeManager.killedCount == 0; i++) Fire(d, Enemies()[0].headObj, 0.3f);
		// A dead zombie's body no longer stops shots: the crosshair's ray through its head passes it.
		RoleImp dead = (RoleImp)Array.Find(UnityEngine.Object.FindObjectsOfType(typeof(ZombieQ)), z => ((RoleImp)z).roleState == RoleState.Die);
		Aim(d, dead.headObj);
		RaycastHit hit;
		// The ray starts from the same screen point the arm aims at. A hit on a child of the dead
		// zombie would mean its body still stops shots.
		Assert.False(Physics.Raycast(Camera.main.ScreenPointToRay(GamePlayR.arm.armSightVec3), out hit) && hit.transform.parent == dead.transform);
		KillAll(d);
		Assert.True(GameR.gameManager.bWin);
		d.Wait(8f);
		PlayerR p = PlayerRManager.player;
		// Stars follow the hit ratio: above 0.7 gives 3, above 0.5 gives 2, and anything else
		// gives 1. For example, 8 hits from 10 shots is 0.8, which gives 3 stars.
		float ratio = (float)p.shoothited / p.shootCount;
		int stars = ratio > 0.7f ? 3 : ratio > 0.5f ? 2 : 1, reward = (int)GameManagerR.rewardCoins;
		Assert.Equal(new[] { "3", "" + ZombieQModeManager.headshots, "" + reward, "1" },
			new[] { Label("Kills"), Label("HeadShots"), Label("Reward"), Label("LevelObj/Level") });
		Assert.InRange(int.Parse(Label("Time")), 3, 60);
		Assert.True(reward > 0);
		// The player must have held 200 coins before the round for this to hold.
		Assert.Equal(200 + reward, p.coins);
		Assert.Equal(stars, GameR.modeManager.getStars(1));
		Assert.Equal(stars, Array.FindAll(OverUI.overUIScript.stars, s => s.activeSelf).Length);
		// Winning level 1 opens level 2 and also selects it for the next round.
		Assert.Equal(2, GameR.modeManager.zombieModeLevel);
		Assert.Equal(2, ZombieQModeManager.curSelectLevel);
		// The round's experience passes 1: one level up, what is past 1 carried and saved.
		Assert.Equal(1, p.force);
		// For example, 0.35 experience makes 0.9 + 0.35 = 1.25, so force rises to 1 and 0.25 is
		// kept.
		Assert.Equal(0.9f + NumericalExp.getExp(3, ZombieQModeManager.headshots, 0) - 1f, p.forceProcess, 4);
		// The bar ran from the old progress to full, not one step past it.
		Assert.Equal(1f, OverUI.overUIScript.djProccess.value);
		PlayerR saved = new PlayerR();
		// A new PlayerR filled by initPlayer must match the live player, so the values were stored
		// and not just kept in memory.
		saved.initPlayer();
		Assert.Equal(new object[] { 1, p.forceProcess }, new object[] { saved.force, saved.forceProcess });
	}

	[Fact]
	public void ZombiesFromLevelTwentyStartAtTheirFullHp()
	{
		Start(GameMode.ZombieMode, () => ZombieQModeManager.curSelectLevel = 20);
		Assert.NotEmpty(Enemies());
		Assert.All(Enemies(), z => Assert.Equal(z.fullBlood, z.blood));
	}

	[Fact]
	public void SnipersFirstFireOnceTheirShotClipHasPlayed()
	{
		// Each sniper plays clips of its own: none fires before its 1.5 s shot clip has played.
		for (int round = 0; round < 3; round++)
		{
			Driver d = Start(GameMode.SniperMode, () => GameR.modeManager.SetEnemyCount(3));
			float full = PlayerRManager.player.blood;
			// All three may start behind the wall; the first to see the player starts the clock.
			WaitFor(d, () => Enemies().Exists(r => r.roleState == RoleState.Fighting), 10f);
			// 0.8 s after the first sniper starts fighting is still inside the 1.5 s clip, so the
			// player's blood must still be full.
			d.Wait(0.8f);
			Assert.Equal(full, PlayerRManager.player.blood);
		}
	}

	[Fact]
	public void AKnifemanIsKilledAfterWalkingUpToHim()
	{
		Driver d = Start(GameMode.KnifeMode, () =>
		{
			GameR.modeManager.SetEnemyCount(1);
			GameR.modeManager.SetEnemyAI(0);
			PlayerRManager.player.setCurSelectedSubGun(3);
		});
		RoleImp g = Enemies()[0];
		Transform me = GameObject.FindWithTag("PlayerObj").transform;
		for (int i = 0; i < 60 && g.roleState != RoleState.Die; i++)
		{
			// Medical is used below 50 blood, so the player survives the walk up to the knifeman.
			if (PlayerRManager.player.blood < 50) d.Click("Medical");
			Aim(d, g.transform.Find("Body"));
			// The player walks forward for 0.3 s while more than 2 units away, and attacks the
			// body once within 2 units.
			if (g.Distance2Pos(g.transform.position, me.position) > 2f) d.Walk(0f, 1f, 0.3f);
			else Fire(d, g.transform.Find("Body"), 0.1f);
		}
		Assert.True(g.Distance2Pos(g.transform.position, me.position) < 2.5f);
		Assert.Equal(1, GangsterQModeManager.killedCount);
	}

	[Fact]
	public void ARoundEndedWithFireHeldLeavesTheNextRoundsFireButtonUp()
	{
		// Rounds of 1 second end quickly. finally restores 120 so that later tests play full
		// rounds.
		TimeModeManager.TimeModeTime = 1;
		try
		{
			Driver d = Start(GameMode.TimeMode);
			d.Press("Fire");
			WaitFor(d, () => GameR.gameState == GameState.QGAMEOVER, 3f);
			d.Wait(4.5f);
			Assert.False(d.Release("Fire")); // the HUD is hidden under the round's results
		}
		finally { TimeModeManager.TimeModeTime = 120; }
		Driver next = Start(GameMode.CompetitiveMode);
		next.Wait(1f);
		// No shot is counted a second after the load, so the fire button did not carry over as
		// pressed. One press then counts exactly one shot.
		Assert.Equal(0, PlayerRManager.player.shootCount);
		next.Press("Fire");
		next.Wait(0.1f);
		Assert.Equal(1, PlayerRManager.player.shootCount);
	}

	/// <summary>
	/// Reads a label on the results panel under UI Root by its path.
	/// </summary>
	internal static string Label(string name) { return GameObject.Find("UI Root").transform.Find("OverUI/OverPanel/" + name).GetComponent<UILabel>().text; }

	[Fact]
	public void CrystalBelowZeroLosesTheZombieRound()
	{
		Driver d = Start(GameMode.ZombieMode, () => ZombieQModeManager.curSelectLevel = 5);
		WaitFor(d, () => ZombieQModeManager.crystalBlood < ZombieQModeManager.fullCrystalBlood, 30f);
		float crystal = ZombieQModeManager.crystalBlood;
		// After one frame the HUD shows the value that was read. The slider holds the ratio and
		// the label the truncated integer, for example 450.7 of 500 gives 0.901 and "450".
		d.Wait(0.02f);
		Assert.Equal(crystal / ZombieQModeManager.fullCrystalBlood, PlayUI.playUIScript.sjSlider.value, 3);
		Assert.Equal("" + (int)crystal, PlayUI.playUIScript.sjLabel.text);
		WaitFor(d, () => GameR.gameState == GameState.QGAMEOVER, 30f);
		// The round ends only once the crystal has dropped below zero, and the player's blood
		// reads 0 after the loss.
		Assert.True(ZombieQModeManager.crystalBlood < 0);
		Assert.False(GameR.gameManager.bWin);
		Assert.Equal(0f, PlayerRManager.player.blood);
		// A lost level does not change the selected level.
		Assert.Equal(5, ZombieQModeManager.curSelectLevel);
	}

	[Fact]
	public void BloodAtZeroLosesWearsArmorAndGlovesAndCrouchGoesBackToTheMenu()
	{
		Driver d = Start(GameMode.CompetitiveMode, () =>
		{
			GameR.modeManager.SetEnemyCount(6);
			// Six enemies at AI 100, so the player is the one expected to fall.
			GameR.modeManager.SetEnemyAI(100);
			GameR.propManager.getArmor(0).setCount(2, false);
			GameR.propManager.getGlove(0).setCount(1, false);
		});
		WaitFor(d, () => GameR.gameState == GameState.QGAMEOVER, 60f);
		Assert.Equal(0f, PlayerRManager.player.blood);
		Assert.False(GameR.gameManager.bWin);
		// The counts stay at 2 and 1, while each item's wear drops from the 5 it starts at (see
		// the last test) to 4 after the round.
		Assert.Equal(new[] { 2, 4, 1, 4 }, new[] { GameR.propManager.getArmor(0).count, GameR.propManager.getArmor(0).damage,
			GameR.propManager.getGlove(0).count, GameR.propManager.getGlove(0).damage });
		d.Wait(6f);
		Assert.True(d.Click("Crouch"));
		d.Wait(1f);
		Assert.Equal("UI", Application.loadedLevelName);
		Assert.Equal(1, PlayerRManager.player.CLost);
		Assert.Equal("" + PlayerRManager.player.coins, d.Find("Coins").GetComponent<UILabel>().text);
	}

	[Fact]
	public void ABoughtArmorAndGlovesLastTheRoundsTheirDataGives()
	{
		PropR armor = null, gloves = null;
		TimeModeManager.TimeModeTime = 1;
		try
		{
			Driver d = Start(GameMode.TimeMode, () =>
			{
				(armor = GameR.propManager.getArmor(0)).setCount(1, false);
				(gloves = GameR.propManager.getGlove(0)).setCount(1, false);
			});
			for (int round = 1; round <= 5; round++)
			{
				Assert.Equal(new[] { 150f, 16f }, new[] { PlayerRManager.player.blood, ArmR.lSize });
				WaitFor(d, () => GameR.gameState == GameState.QGAMEOVER, 3f);
				d.Wait(6f);
				Assert.True(d.Click("Crouch"));
				d.Wait(1f);
				// The next round starts the way Start loads one, without Play.Menu, so worn items
				// carry over from round to round.
				GameR.modeManager.setCurMode(GameMode.TimeMode);
				ProgressUI.progressUIScript.ShowProgressUI();
				WaitFor(d, () => GameR.gameState == GameState.GAMEPLAY, 3f);
			}
		}
		finally { TimeModeManager.TimeModeTime = 120; }
		// After five rounds both items are used up, and the player starts back at 100 blood.
		Assert.Equal(new[] { 0, 0 }, new[] { armor.count, gloves.count });
		Assert.Equal(100f, PlayerRManager.player.blood);
		// Bought again, each starts at full wear.
		Assert.Equal(new[] { 5, 5 }, new[] { armor.damage, gloves.damage });
	}

	[Fact]
	public void AThrownGrenadeExplodesAfterItsFuseAndHurtsTheZombiesNearIt()
	{
		Driver d = Start(GameMode.TimeMode);
		WaitFor(d, () => Enemies().Exists(r => r.roleState == RoleState.Fighting), 10f);
		List<RoleImp> near = Enemies().FindAll(r => Vector3.Distance(r.transform.position, GameObject.FindWithTag("PlayerObj").transform.position) < 3f);
		Assert.NotEmpty(near);
		// Blood is raised to 1000, so the blast cannot kill and its damage can be read exactly.
		near.ForEach(r => r.SetBlood(1000));
		Assert.True(d.Click("Grenade"));
		d.Wait(0.6f);
		d.Press("Fire");
		d.Wait(0.6f);
		d.Release("Fire");
		// Exactly one bomb is live after the throw, and none remain once FUSE seconds have passed.
		Assert.Single(GameObject.FindGameObjectsWithTag("EF"), g => g.name == "Bomb(Clone)");
		d.Wait(BombR.FUSE);
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("EF"), g => g.name == "Bomb(Clone)");
		float power = GameR.propManager.getCurSelectedGrenades().power;
		// Each zombie loses power times its own defense, for example power 100 with defense 0.5
		// takes 1000 down to 950.
		Assert.All(near, r => Assert.Equal(1000 - power * r.defense, r.blood));
	}

	[Fact]
	public void AGrenadesKillsShowOnTheHudRightAfterTheBlast()
	{
		Driver d = Start(GameMode.TimeMode);
		Vector3 player = GameObject.FindWithTag("PlayerObj").transform.position;
		// The test waits until every enemy is within 3 units, so one grenade reaches them all.
		WaitFor(d, () => Enemies().TrueForAll(r => Vector3.Distance(r.transform.position, player) < 3f), 15f);
		d.Click("Grenade");
		d.Wait(0.6f);
		d.Press("Fire");
		d.Wait(0.6f);
		d.Release("Fire");
		// killedCount must rise within the fuse plus 0.2 s, and the KillCount label must already
		// show it.
		WaitFor(d, () => TimeModeManager.killedCount > 0, BombR.FUSE + 0.2f);
		Assert.Equal("" + TimeModeManager.killedCount, d.Find("KillCount").GetComponent<UILabel>().text);
	}

	[Fact]
	public void DamageIsPowerTimesDefenseDoubledOnTheHeadAndEveryTenthLevelOpensAMap()
	{
		Start(GameMode.EliteMode).Wait(0.1f);
		float power = GameR.weaponManager.GetCurSelectWeapon().attackPower;
		foreach (RoleImp r in Enemies())
		{
			r.SetDefense(0.5f);
			r.SetBlood(100);
			// A body hit takes power * defense and a head hit takes twice that. For example, power
			// 40 with defense 0.5 takes 100 down to 80, then down to 40.
			r.ApplyDamage(false);
			Assert.Equal(100 - power * 0.5f, r.blood);
			r.ApplyDamage(true);
			Assert.Equal(100 - power * 1.5f, r.blood);
		}
		// Level 19 has passed 10 but not 20, so map 1 is opened while map 2 stays locked.
		GameR.modeManager.SetZombieModeLevel(19);
		Assert.Equal(new[] { true, true, false }, Array.ConvertAll(new[] { 0, 1, 2 }, i => GameR.mapManager.GetMapByIndex(i).active));
	}
}
