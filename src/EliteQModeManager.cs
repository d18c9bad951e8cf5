using UnityEngine;

/// <summary>
/// Elite mode (挑战模式): endless waves of zombies and gangsters, the next once the last is dead.
/// Wave n brings n + 2 zombies and n / 2 + 1 gangsters. The round ends only with the player.
/// </summary>
public class EliteQModeManager : MonoBehaviour {
	
	public static EliteQModeManager eliteQModeManager;
	
	public static int killedCount = 0;
	public static int headshots = 0;
	public static float playTime = 0;
	
	private int wave;
	private int alive;
	private int preHited;
	
	void Awake () {
		eliteQModeManager = this;
	}
	
	public void CreateQGAndZ () {
		killedCount = 0;
		headshots = 0;
		playTime = Time.time;
		wave = 0;
		alive = 0;
		preHited = PlayerRManager.player.shoothited;
		// 没有水晶：诱饵消失后僵尸回头找玩家
		ZombieQModeManager.destroyObjPos = GameObject.FindGameObjectWithTag("PlayerObj");
		NextWave();
	}
	
	private void NextWave () {
		wave++;
		int zc = wave + 2;
		int gc = wave / 2 + 1;
		for(int i = 0; i < zc; i++) {
			ZombieQ zombie = ZombieQModeManager.NewZombie(ZMB.Zombie, wave);
			NumericalFactory.EquipZombieEliteModeNumerical(zombie, true, wave, zc);
			zombie.ChangeRoleState(RoleState.FindingPlayer);
		}
		for(int i = 0; i < gc; i++) {
			NumericalFactory.EquipZombieEliteModeNumerical(GangsterQModeManager.NewGangster((GType)Random.Range(0, 2)), false, wave, gc);
		}
		alive += zc + gc;
		QDT.qdt.ShowRounds("" + wave);
	}
	
	/// <summary>
	/// Called after each kill is counted: pays for the hits spent since the last kill and brings
	/// the next wave when this one is dead.
	/// </summary>
	public void CheckQAndC () {
		if(GameR.gameManager.bGameOver) {
			return;
		}
		GameManagerR.rewardCoins += NumericalZombieModeManager.rewardCoins(PlayerRManager.player.shoothited - preHited);
		preHited = PlayerRManager.player.shoothited;
		alive--;
		if(alive <= 0) {
			NextWave();
		}
	}
}
