using UnityEngine;

/// <summary>
/// Root of a play scene, on its "Games" object beside GameResR, EffectsManagerR, ArmR, MoveR,
/// GameSoundResPlayR and the mode managers. Awake publishes them and hands the prefabs to the
/// managers; Start begins the round.
/// </summary>
public class GamePlayR : MonoBehaviour {
	
	public static GameResR gameRes;
	public static EffectsManagerR effectsManager;
	public static ArmR arm;
	public static MoveR move;
	public static GameSoundResPlayR gameSoundResPlay;
	
	void Awake () {
		gameRes = GetComponent<GameResR>();
		effectsManager = GetComponent<EffectsManagerR>();
		arm = GetComponent<ArmR>();
		move = GetComponent<MoveR>();
		gameSoundResPlay = GetComponent<GameSoundResPlayR>();
		
		GameR.weaponManager.SetWeaponsPref(gameRes.weapons);
		GameR.mapManager.setMapsRref(gameRes.maps);
		GameR.propManager.SetDecoyPref(gameRes.decoy);
	}
	
	void Start () {
		// 命中率（星级）按本局计算
		PlayerRManager.player.shootCount = 0;
		PlayerRManager.player.shoothited = 0;
		GameR.gameManager.StartGame();
	}
}
