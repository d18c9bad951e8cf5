using UnityEngine;

/// <summary>
/// Zombie mode (保护水晶): the level's zombies and medium bosses come in waves sized by
/// NumericalZombieModeManager.getZombieCount, the next wave once the last one is dead; the
/// bosses come last, with a warning. Zombies go for the crystal (tag "DestroyObj"). The round is
/// won when every zombie of the level is killed and lost when the crystal or the player dies.
/// </summary>
public class ZombieQModeManager : WaveModeManager {
	
	public static ZombieQModeManager zombieQModeManager;
	
	public static int curSelectLevel = 1;
	
	public static int killedCount = 0;
	public static int headshots = 0;
	public static float playTime = 0;
	
	public static int zombiesCount = 0;
	public static int mediumBossCount = 0;
	public static int bossCount = 0;
	
	// 水晶血量；本模式玩家的满血也是 fullCrystalBlood
	public static float crystalBlood = 100;
	public static float fullCrystalBlood = 100;
	public static GameObject destroyObjPos;
	
	private int leftZombies;
	private int leftMediumBoss;
	private int leftBoss;
	
	void Awake () {
		zombieQModeManager = this;
	}
	
	public void CreateQZombies () {
		killedCount = 0;
		headshots = 0;
		playTime = Time.time;
		
		zombiesCount = leftZombies = NumericalZombieModeManager.getEnemyCountUnBoss(curSelectLevel);
		mediumBossCount = leftMediumBoss = NumericalZombieModeManager.getEnemyCountMediumBoss(curSelectLevel);
		bossCount = leftBoss = NumericalZombieModeManager.getEnemyCountBoss(curSelectLevel);
		
		// The player's full blood of this mode: 100 plus the defense bonus StartGame gives.
		fullCrystalBlood = 100 + NumericalZombieModeManager.getPlayerDefense(PlayerRManager.player.level, curSelectLevel);
		crystalBlood = fullCrystalBlood;
		BeginWaves("DestroyObj");
	}
	
	/// <summary>
	/// Once the last wave is dead: the round is won when every zombie of the level is killed,
	/// else the next wave comes.
	/// </summary>
	protected override void NextWave () {
		if(killedCount >= zombiesCount + mediumBossCount + bossCount) {
			GameR.gameManager.SetbGameOver(true);
			GameR.gameManager.SetbWin(true);
			OverUI.overUIScript.ShowGameOver();
			return;
		}
		wave++;
		int n = CreateZombies(ZMB.Zombie, ref leftZombies) + CreateZombies(ZMB.MediumBoss, ref leftMediumBoss);
		if(n == 0 && leftBoss > 0) {
			CreateZombies(ZMB.Boss, ref leftBoss);
			QDT.qdt.ShowWarning();
		}
	}
	
	private int CreateZombies (ZMB zmb, ref int left) {
		int n = Mathf.Min(left, NumericalZombieModeManager.getZombieCount(wave, zmb, curSelectLevel));
		for(int i = 0; i < n; i++) {
			ZombieQ zombie = NewZombie(zmb, curSelectLevel);
			NumericalFactory.EquipZombieNumerical(zombie, true);
			zombie.ChangeRoleState(RoleState.FindingDestroyObj);
		}
		left -= n;
		alive += n;
		return n;
	}
	
	/// <summary>
	/// A zombie of that kind at a spawn point; its look (prefab) changes with the level.
	/// </summary>
	public static ZombieQ NewZombie (ZMB zmb, int level) {
		GameObject[] prefs;
		int t;
		if(zmb == ZMB.Zombie) {
			prefs = GamePlayR.gameRes.zombies;
			t = NumericalZombieModeManager.getZombieType(level, prefs.Length);
		} else if(zmb == ZMB.MediumBoss) {
			prefs = GamePlayR.gameRes.mediumBosses;
			t = NumericalZombieModeManager.getMediumBoss(level, prefs.Length);
		} else {
			prefs = GamePlayR.gameRes.bosses;
			t = NumericalZombieModeManager.getBoss(level, prefs.Length);
		}
		GameObject go = GameObject.Instantiate(prefs[t], GangsterQModeManager.SpawnPos(), Quaternion.identity) as GameObject;
		ZombieQ zombie = go.GetComponent<ZombieQ>();
		zombie.SetZmb(zmb);
		zombie.SetZType(zmb == ZMB.Boss ? ZType.Boss : (zmb == ZMB.MediumBoss ? ZType.Zombie2 : ZType.Zombie1));
		return zombie;
	}
	
	public void CheckQZombies () {
		CheckQAndC();
	}
	
	/// <summary>
	/// TargetCamera ends any round whose crystalBlood is below zero, so a lost crystal must not be
	/// left behind for the next round.
	/// </summary>
	void OnDestroy () {
		crystalBlood = fullCrystalBlood;
	}
}
