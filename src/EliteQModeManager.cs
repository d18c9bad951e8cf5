using UnityEngine;

/// <summary>
/// Elite mode (挑战模式): endless waves of zombies and gangsters, the next once the last is dead.
/// Wave n brings n + 2 zombies and n / 2 + 1 gangsters. The round ends only with the player.
/// </summary>
public class EliteQModeManager : WaveModeManager {
	
	public static EliteQModeManager eliteQModeManager;
	
	public static int killedCount = 0;
	public static int headshots = 0;
	public static float playTime = 0;
	
	void Awake () {
		eliteQModeManager = this;
	}
	
	public void CreateQGAndZ () {
		killedCount = 0;
		headshots = 0;
		playTime = Time.time;
		BeginWaves("PlayerObj");
	}
	
	protected override void NextWave () {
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
}
