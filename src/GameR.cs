/*
 * Holds the game's shared static state. On Awake it creates the manager objects and the player
 * once, finds the sound and purchase components by tag, and loads the saved sensitivity. Other
 * classes reach the managers through these statics, so they stay null until an Awake has passed
 * its first check.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class GameR:MonoBehaviour
{
	public const string sensitivityStr = "sensitivity";//灵敏度

	//plugin包名
	public const string packageName = "com.example.allstrikezh";

	public static bool isAI=false;
	public static GameState gameState = GameState.MAIN;

	public static AsyncOperation async;
	public static string b2 = "U3";

	public static bool bSound = true;

	public static float sensitivityValue = 0.35f;
	
	//摄像机的视野角度
	public static float fov = 30;
	//摄像机最小视野角度
	public static float fovmin = 5;
	//摄像机最大视野角度
	public static float fovmax = 50;
	

	public static Purchase purchase = null;

	//地图管理类
	public static MapManagerR mapManager = null;
	//武器管理类
	public static WeaponManagerR weaponManager = null;
	//道具管理类
	public static PropManagerR propManager = null;
	//模式管理类
	public static ModeManagerR modeManager = null;
	//游戏管理类
	public static GameManagerR gameManager = null;
	
	//声音资源
    public static GameSoundResR gameSoundRes = null;
	
	//场景切换时状态控制
	public static System.Collections.Hashtable gameStateHashtable = new System.Collections.Hashtable();
	
	public static bool bBackGameState = false;//是否返回之前保存的游戏状态

	/// <summary>
	/// Static instance whose request coroutines fill GameManagerInterface's static result fields.
	/// </summary>
	public static GameManagerInterface gameManagerInterface = new GameManagerInterface();
	
	public static void SetGameState(GameState gs)
	{
		gameState = gs;
	}
	
	/// <summary>
	/// If the check returns false, nothing below runs and every manager stays null. Each manager is
	/// created only when null, so a later Awake keeps the existing ones and their state.
	/// </summary>
	void Awake()
	{
		if(!U3dCallAndroid.c())
		{
		   return; 
		}
		
		//地图管理类
		if(mapManager==null)
		   mapManager = new MapManagerR();
		//武器管理类
		if(weaponManager == null)
		   weaponManager = new WeaponManagerR();
		//道具管理类
		if(propManager == null)
		   propManager = new PropManagerR();
		//模式管理类
		if(modeManager == null)
		   modeManager = new ModeManagerR();
		//游戏管理类
		if(gameManager==null)		
		   gameManager = new GameManagerR();
		if(PlayerRManager.player==null)
		{
			PlayerRManager.player = new PlayerR();
			PlayerRManager.player.initPlayer();
		}
		//声音资源
		gameSoundRes = GameObject.FindGameObjectWithTag("Games").GetComponent<GameSoundResR>();
		//灵敏度值
		sensitivityValue = PreviewLabs.PlayerPrefs.GetFloat(sensitivityStr,0.35f);
		purchase = GameObject.FindGameObjectWithTag("AndroidToU3d").GetComponent<Purchase>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Saves the value and flushes at once, so it survives a restart. The next Awake loads it and
	/// falls back to 0.35 when none is stored.
	/// </summary>
	public static void SetSensitivityValue(float sv)
	{
		sensitivityValue = sv;
		PreviewLabs.PlayerPrefs.SetFloat(sensitivityStr, sv);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	
}
