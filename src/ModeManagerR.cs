/*
 * Tracks the mode being played, builds the list of six Mode entries, and keeps zombie-mode
 * progress and per-level stars in PlayerPrefs. The constructor runs initMode, which loads the
 * saved zombie level and copies it into ZombieQModeManager.curSelectLevel. Raising the level
 * through SetZombieModeLevel unlocks maps on GameR.mapManager. CreateModeRoles hands the spawning
 * to the manager for the current mode.
 */
using UnityEngine;
using System.Collections;

using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;
public class ModeManagerR
{
	//僵尸模式一个关卡
	public const string ZombieModeLevel = "ZombieModeLevel";

	//僵尸模式的一关的星数
	public const string ZombieModeStars = "ZombieModeStars";

	//当前正在玩的模式
	public GameMode curMode = GameMode.CompetitiveMode;

	//所有模式
	public ArrayList modeArray = new ArrayList ();
	
	public ModeManagerR ()
	{
		initMode ();
	}

	//僵尸模式目前是第几关
	private int zombieModeLeveltmp = 1;
	/// <summary>
	/// The field holds the level minus 8943 and the property adds it back, so writing 12 stores
	/// -8931 and reading returns 12.
	/// </summary>
	public int zombieModeLevel{
		get{
			return zombieModeLeveltmp + 8943;
		}
		set{
			zombieModeLeveltmp = value - 8943;
		}
	}
	private int enemyCount = 2;

	public void SetEnemyCount (int eCount)
	{
		enemyCount = eCount;	
	}

	public int GetEnemyCount ()
	{
		return enemyCount;	
	}
	
	private int enemyAI = 1;
	
	//设置对手的智能
	public void SetEnemyAI (int ai)
	{
		enemyAI = ai;
	}

	public int GetEnemeyAI ()
	{
		return enemyAI;
	}
	//设置当前模式
	public void  setCurMode (GameMode gm)
	{
		curMode = gm;
	}

	//得到当前模式
	public GameMode getCurMode ()
	{
		return curMode;
	}
	
	//设置僵尸模式关卡
	public void SetZombieModeLevel (int zml)
	{
		// PlayerPrefs receives zml itself, not the offset backing field.
		zombieModeLevel = zml;
		PlayerPrefs.SetInt (ZombieModeLevel, zml);
		PlayerPrefs.Flush ();
		
		MapR map;
		// Each threshold of ten activates one more map by zero-based index, so level 35 activates
		// maps 1, 2 and 3. Maps are only ever activated here, never locked again, and map 0 is not
		// touched.
		if (zombieModeLevel >= 10) {
			map = GameR.mapManager.GetMapByIndex (1);
			if (!map.active) {
				map.setActive (true);
			}
		}
		
		if (zombieModeLevel >= 20) {
			map = GameR.mapManager.GetMapByIndex (2);
			if (!map.active) {
				map.setActive (true);
			}
		}
		
		if (zombieModeLevel >= 30) {
			map = GameR.mapManager.GetMapByIndex (3);
			if (!map.active) {
				map.setActive (true);
			}
		}
		
		if (zombieModeLevel >= 40) {
			map = GameR.mapManager.GetMapByIndex (4);
			if (!map.active) {
				map.setActive (true);
			}
		}
		
		if (zombieModeLevel >= 50) {
			map = GameR.mapManager.GetMapByIndex (5);
			if (!map.active) {
				map.setActive (true);
			}
		}
		
		if (zombieModeLevel >= 60) {
			map = GameR.mapManager.GetMapByIndex (6);
			if (!map.active) {
				map.setActive (true);
			}
		}
		
		if (zombieModeLevel >= 70) {
			map = GameR.mapManager.GetMapByIndex (7);
			if (!map.active) {
				map.setActive (true);
			}
		}
		
		if (zombieModeLevel >= 80) {
			map = GameR.mapManager.GetMapByIndex (8);
			if (!map.active) {
				map.setActive (true);
			}
		}
	}
	
	public void setStars (int level, int stars)
	{
		// The key is the prefix plus the level number, so level 3 uses ZombieModeStars3. A level
		// with no stored value reads as 0.
		PlayerPrefs.SetInt (ZombieModeStars + level, stars);
		PlayerPrefs.Flush ();
	}
	
	public int getStars (int level)
	{
		return PlayerPrefs.GetInt (ZombieModeStars + level, 0);
	}
	
	//初始化
	public void initMode ()
	{
		zombieModeLevel = PlayerPrefs.GetInt (ZombieModeLevel, 1);
		
		ZombieQModeManager.curSelectLevel = zombieModeLevel;
		
		// Zombie and competitive modes are free and start active without reading storage. The
		// other four cost 500 and load their saved unlock flag.
		Mode zombieMode = new Mode (GameMode.ZombieMode, 0, true, "保护水晶，消灭凶恶僵尸","僵尸模式");
		modeArray.Add (zombieMode);
		
		Mode competitiveMode = new Mode (GameMode.CompetitiveMode, 0, true, "自由射杀，消灭凶悍绑匪","对战模式");
		modeArray.Add (competitiveMode);
		
		
		Mode sniperMode = new Mode (GameMode.SniperMode, 500, false, "拿起狙击武器，消灭彪悍匪徒","狙击模式");
		sniperMode.initMode();
		modeArray.Add (sniperMode);
		
		Mode knifeMode = new Mode (GameMode.KnifeMode, 500, false, "挥刀匕首，近身刺杀敌人","刀战模式");
		knifeMode.initMode();
		modeArray.Add (knifeMode);
		
		Mode timeMode = new Mode (GameMode.TimeMode, 500, false, "限定时间内，尽量射杀敌人","限时模式");
		timeMode.initMode();
		modeArray.Add (timeMode);

		Mode eliteMode = new Mode (GameMode.EliteMode, 500, false, "超越自我挑战极限，消灭绑匪和僵尸", "挑战模式");
		eliteMode.initMode();
		modeArray.Add(eliteMode);
	}

	public Mode getModeByType (GameMode gm)
	{
		// The enum's integer value is used as the list position, so the insertion order in
		// initMode must match the enum order.
		return (Mode)modeArray [(int)gm];
	}

	public void CreateModeRoles ()
	{
		switch (curMode) {
		//僵尸模式
		case GameMode.ZombieMode:
			ZombieQModeManager.zombieQModeManager.CreateQZombies ();
			break;
		//对战模式
		case GameMode.CompetitiveMode:
			GangsterQModeManager.gangsterQModeManager.CreateQGangsters ();
			break;
		case GameMode.SniperMode:
		// Sniper and knife modes first switch the player to the selected secondary gun, then spawn
		// the same gangsters as competitive mode. A mode not listed in the switch spawns nothing.
		case GameMode.KnifeMode:
			PlayerRManager.player.setCurSelectedGun(GameR.weaponManager.getCurSelectedSubGun());
			GangsterQModeManager.gangsterQModeManager.CreateQGangsters ();
			break;
		case GameMode.EliteMode:
			EliteQModeManager.eliteQModeManager.CreateQGAndZ();
			break;
		case GameMode.TimeMode:
			TimeModeManager.timeModeManager.CreateQGAndZ();
			break;
		}      
	}
}
