using UnityEngine;

/// <summary>
/// The thrown decoy. While one exists every living zombie goes for it (ZombieQ); it lasts liveTime
/// seconds of play (PlayUI sets 10 on each throw) and is gone when destroyed.
/// </summary>
public class Egg : MonoBehaviour {
	
	public static bool bHasEgg = false;
	public static Transform eggTran;
	public static float liveTime = 10;
	
	void Awake () {
		bHasEgg = true;
		eggTran = transform;
	}
	
	void Update () {
		if(GameR.gameState != GameState.GAMEPLAY) {
			return;
		}
		liveTime -= Time.deltaTime;
		if(liveTime <= 0) {
			Destroy(gameObject);
		}
	}
	
	void OnDestroy () {
		bHasEgg = false;
		eggTran = null;
	}
}
