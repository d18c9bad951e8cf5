using UnityEngine;

/// <summary>
/// Time mode (限时模式): waves of zombies, the next once the last is dead, until PlayUI's clock
/// of TimeModeTime seconds runs out (a win) or the player dies.
/// </summary>
public class TimeModeManager : WaveModeManager {
	
	public static TimeModeManager timeModeManager;
	
	public static int killedCount = 0;
	public static int headshots = 0;
	/// <summary>
	/// Start of the clock; 0 tells PlayUI's clock to start it on its first tick.
	/// </summary>
	public static float playTime = 0;
	// 限时模式时长（秒）
	public static float TimeModeTime = 120;
	
	void Awake () {
		timeModeManager = this;
	}
	
	public void CreateQGAndZ () {
		killedCount = 0;
		headshots = 0;
		playTime = Time.time;
		BeginWaves("PlayerObj");
	}
	
	// 每波 getZombieCount 加上波数个僵尸
	protected override void NextWave () {
		wave++;
		int zc = NumericalZombieModeManager.getZombieCount(wave, ZMB.Zombie, wave) + wave;
		for(int i = 0; i < zc; i++) {
			ZombieQ zombie = ZombieQModeManager.NewZombie(ZMB.Zombie, wave);
			NumericalFactory.EquipZombieEliteModeNumerical(zombie, true, wave, zc);
			zombie.ChangeRoleState(RoleState.FindingPlayer);
		}
		alive += zc;
		QDT.qdt.ShowRounds("" + wave);
	}
	
	/// <summary>
	/// PlayUI's clock reads playTime when the next round's scene wakes, before CreateQGAndZ runs,
	/// so the value of this round must not be left behind.
	/// </summary>
	void OnDestroy () {
		playTime = 0;
	}
}
