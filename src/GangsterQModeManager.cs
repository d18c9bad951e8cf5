using UnityEngine;

/// <summary>
/// Competitive, sniper and knife rounds: ModeManagerR.GetEnemyCount() gangsters (AK47 or M4,
/// snipers, or knifemen by mode) at random hide points. The round is won when all are killed.
/// </summary>
public class GangsterQModeManager : MonoBehaviour {
	
	public static GangsterQModeManager gangsterQModeManager;
	
	public static int gangstersCount = 0;
	public static int killedCount = 0;
	public static int headshots = 0;
	public static float playTime = 0;
	
	void Awake () {
		gangsterQModeManager = this;
	}
	
	public void CreateQGangsters () {
		killedCount = 0;
		headshots = 0;
		playTime = Time.time;
		gangstersCount = GameR.modeManager.GetEnemyCount();
		
		for(int i = 0; i < gangstersCount; i++) {
			GType gt;
			switch(GameR.modeManager.curMode) {
			case GameMode.SniperMode:
				gt = GType.GTSNIPER;
				break;
			case GameMode.KnifeMode:
				gt = GType.GTKNIFE;
				break;
			default:
				gt = (GType)Random.Range(0, 2);
				break;
			}
			NumericalFactory.EquipZombieNumerical(NewGangster(gt), false);
		}
	}
	
	/// <summary>
	/// A gangster of that weapon type from GameResR.gangsters, at a spawn point.
	/// </summary>
	public static GangsterQ NewGangster (GType gt) {
		GameObject go = GameObject.Instantiate(GamePlayR.gameRes.gangsters[(int)gt], SpawnPos(), Quaternion.identity) as GameObject;
		GangsterQ gangster = go.GetComponent<GangsterQ>();
		gangster.SetGType(gt);
		return gangster;
	}
	
	/// <summary>
	/// A random hide point of the map, moved up to one unit sideways so enemies don't stack.
	/// </summary>
	public static Vector3 SpawnPos () {
		GameObject[] points = GameObject.FindGameObjectsWithTag("HidePoint");
		Vector3 pos = points[Random.Range(0, points.Length)].transform.position;
		pos.x += Random.Range(-1f, 1f);
		pos.z += Random.Range(-1f, 1f);
		return pos;
	}
	
	/// <summary>
	/// Called after each kill is counted: the reward is the mode's coins for the kills so far.
	/// </summary>
	public void CheckQGangsters () {
		if(GameR.gameManager.bGameOver) {
			return;
		}
		int ai = GameR.modeManager.GetEnemeyAI();
		switch(GameR.modeManager.curMode) {
		case GameMode.SniperMode:
			GameManagerR.rewardCoins = NumericalSniperModeManager.rewardCoins(killedCount, headshots, ai);
			break;
		case GameMode.KnifeMode:
			GameManagerR.rewardCoins = NumericalKnifeModeManager.rewardCoins(killedCount, headshots, ai);
			break;
		default:
			GameManagerR.rewardCoins = NumericalCompetitiveModeManager.rewardCoins(killedCount, headshots, ai);
			break;
		}
		
		if(killedCount >= gangstersCount) {
			GameR.gameManager.SetbGameOver(true);
			GameR.gameManager.SetbWin(true);
			OverUI.overUIScript.ShowGameOver();
		}
	}
}
