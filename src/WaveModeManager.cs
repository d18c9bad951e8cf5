using UnityEngine;

/// <summary>
/// What zombie, elite and time mode share: waves that NextWave brings, the next once the last is
/// dead, with the zombies going for what has the target tag, and the coins paid for the hits spent
/// on each kill.
/// </summary>
public abstract class WaveModeManager : MonoBehaviour {
	
	protected int wave;
	protected int alive;
	private int preHited;
	
	// 僵尸的目标（水晶，没有水晶时是玩家）；诱饵消失后僵尸回头找它
	protected void BeginWaves (string targetTag) {
		wave = 0;
		alive = 0;
		preHited = PlayerRManager.player.shoothited;
		ZombieQModeManager.destroyObjPos = GameObject.FindGameObjectWithTag(targetTag);
		NextWave();
	}
	
	protected abstract void NextWave ();
	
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
