using UnityEngine;

/// <summary>
/// Prefabs and effects of the play scene, read through GamePlayR.gameRes.
/// </summary>
public class GameResR : MonoBehaviour {
	
	// 武器，按 GUNS 顺序；12..14 是三种手雷（Grenade 顺序）
	public GameObject[] weapons;
	// 地图，按 MapManagerR 的顺序
	public GameObject[] maps;
	// 诱饵弹
	public GameObject decoy;
	
	// 敌人：普通僵尸、中等Boss、Boss（各按关卡轮换），匪徒按 GType 顺序
	public GameObject[] zombies;
	public GameObject[] mediumBosses;
	public GameObject[] bosses;
	public GameObject[] gangsters;
	
	// 效果
	public ParticleSystem fireEffect;
	public GameObject hitWallEffect;
	public GameObject zombieDieExplosion;
	public GameObject bloodOutEffectGreen;
	public GameObject bloodOutEffectRed;
	
	public Material skybox1;
	public Material skybox2;
}
