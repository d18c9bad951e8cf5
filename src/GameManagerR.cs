/*
 * Sets up and resets a play session, and counts a persisted tally that switches the mode to
 * zombie. On each start it clears leftover objects and builds the map and mode roles. It then
 * equips and picks a weapon, places the player, sets health and arm size, and picks the skybox,
 * using a second skybox for odd map indexes 1 to 7. It relies on the static managers in GameR
 * existing first, and it writes the shared player, ArmR.lSize and rewardCoins.
 */
using UnityEngine;

public class GameManagerR
{
	
	public const string YDSTR = "YDSTR";
	
	public bool bGameOver = false;
	public bool bWin= false;
	
	public GameObject gui;
	
	/// <summary>
	/// Static and zeroed at each StartGame, so it covers only the current session.
	/// </summary>
	public static float rewardCoins = 0;
	
	public int ydcount=0;
	/// <summary>
	/// Reads the stored tally. Once it is 1 or more, construction sets the mode to zombie, so
	/// GameR.modeManager must already exist.
	/// </summary>
	public GameManagerR()
	{
		ydcount=PreviewLabs.PlayerPrefs.GetInt(YDSTR,0);
		if(ydcount>=1)
		    GameR.modeManager.setCurMode(GameMode.ZombieMode);
	}
	
	public static string a = "QG";
	/// <summary>
	/// Raises the tally, and only the raise to 1 switches the mode. Values of 8 or more are not
	/// saved, so the stored value stops at 7: stored 7 is raised to 8, the method returns before
	/// saving, and the next launch reads 7 again.
	/// </summary>
	public void AddYDCount()
	{
		ydcount++;
		if(ydcount == 1)
		    GameR.modeManager.setCurMode(GameMode.ZombieMode);
		
		if(ydcount>=8)
		{
			return;
		}
		
		PreviewLabs.PlayerPrefs.SetInt(YDSTR,ydcount);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void StartGame()
	{
		rewardCoins = 0;
		
		//避免加载非激活地图缓慢，先关了所有地图对象
		ClearAll();
		//清效果
		ClearEffect();
		//清地图
		ClearMap();
		
		// Clearing must come before building, so the tag sweeps above cannot remove the new map or
		// roles. Player positioning reads the current map index, so it runs after CreateMap.
		GameR.mapManager.CreateMap();
		GameR.modeManager.CreateModeRoles();
		GameR.weaponManager.EquipeCurSelectedGun();
		
		Debug.Log("GameR.weaponManager.getCurSelectedGun:" + GameR.weaponManager.getCurSelectedGun());
	  
		//出生位置
		SetPlayerPosition();
		
		// Knife and sniper modes start with the sub gun, and every other mode starts with the main
		// gun.
		if((int)GameR.modeManager.curMode==(int)GameMode.KnifeMode)
		{
		    GameR.weaponManager.SwitchWeapon(GameR.weaponManager.getCurSelectedSubGun());
		}
		else if((int)GameR.modeManager.curMode==(int)GameMode.SniperMode)
		{
			GameR.weaponManager.SwitchWeapon(GameR.weaponManager.getCurSelectedSubGun());
		}
		else
		{
		    GameR.weaponManager.SwitchWeapon(GameR.weaponManager.getCurSelectedGun());
		}
		
		PlayerRManager mm = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerRManager>();
        PlayerR player = PlayerRManager.GetPlayer();
		// Health is 100 plus the armor's power when an armor is selected, so a power of 50 gives
		// 150.
		if(GameR.propManager.getCurSelectedArmorCount()>0)
		{
		    player.setBlood(100+GameR.propManager.getCurSelectedArmor().getPower());
		}
		else
		{
			player.setBlood(100);
		}
		
		// The gloves' power, scaled by the GUI x scale, sets ArmR.lSize. Without gloves the base
		// is 20, so at a scale of 1.5 the result is 30.
		int cglc = GameR.propManager.getCurSelectedGlovesCount();
		if(cglc>0)
		{
		    PropR pr = GameR.propManager.getCurSelectedGloves();
		    ArmR.lSize = pr.power*AdjustGui.xScale;
		}
		else
		{
			ArmR.lSize = 20 * AdjustGui.xScale;
		}
		
		
		// The zombie bonus adds to the health set above, so it must follow it: 150 plus a defense
		// of 20 gives 170. The message fills needKill with the sum of boss, regular and
		// medium-boss counts for the selected level.
		if((int)GameR.modeManager.curMode==(int)GameMode.ZombieMode)
		{
			player.setBlood(player.blood + NumericalZombieModeManager.getPlayerDefense(player.level,ZombieQModeManager.curSelectLevel));
				
			ShowMessage.msg.showMsg(""+GameStringR.needKill.Replace("$",""+(NumericalZombieModeManager.getEnemyCountBoss(ZombieQModeManager.curSelectLevel)
                + +NumericalZombieModeManager.getEnemyCountUnBoss(ZombieQModeManager.curSelectLevel)+NumericalZombieModeManager.getEnemyCountMediumBoss(ZombieQModeManager.curSelectLevel))));
		}
	    Debug.Log("player blood:"+player.blood);
		bGameOver = false;
		PlayUI.playUIScript.ShowPlay(true);
		
		Debug.Log("player.curSelectedGun"+player.curSelectedGun);
		Debug.Log("player.curSelectedMainGun"+player.curSelectedMainGun);
		Debug.Log("player.curSelectedSubGun"+player.curSelectedSubGun);
	    
		//根据天空盒
		if(GameR.mapManager.curMapIndex==1 || GameR.mapManager.curMapIndex == 3 || GameR.mapManager.curMapIndex == 5 || GameR.mapManager.curMapIndex == 7)
			RenderSettings.skybox = GamePlayR.gameRes.skybox2;
		else
			RenderSettings.skybox = GamePlayR.gameRes.skybox1;
	}
	
	public void ClearEffect()
	{
		// Only active objects with the tag are found. Destroy takes effect at the end of the
		// frame, so these objects remain until then.
		GameObject[] ab = GameObject.FindGameObjectsWithTag("EF");
		foreach(GameObject a in ab)
		{
			GameObject.Destroy(a.gameObject);
		}
		ab = GameObject.FindGameObjectsWithTag("Egg");
		foreach(GameObject a in ab)
		{
			GameObject.Destroy(a.gameObject);
		}
	}
	
	public void ClearMap()//隐藏地图
	{
		GameObject[] ab = GameObject.FindGameObjectsWithTag("MAP");
		foreach(GameObject a in ab)
		{
			GameObject.Destroy(a.gameObject);
		}
	}
	
	public void ClearAll()
	{
		// Removes every active enemy, dead-body and medical object by tag before a new map is
		// built.
		GameObject[] ab = GameObject.FindGameObjectsWithTag("GangstersDeath");
		foreach(GameObject a in ab)
		{
		    Object.Destroy(a.gameObject);	
		}
		ab = GameObject.FindGameObjectsWithTag("Gangsters");
		foreach(GameObject a in ab)
		{
		    Object.Destroy(a.gameObject);	
		}
		ab = GameObject.FindGameObjectsWithTag("Medical");
		foreach(GameObject a in ab)
		{
		    Object.Destroy(a.gameObject);	
		}


        GameObject[] bs = GameObject.FindGameObjectsWithTag("Zombie");
		foreach(GameObject b in bs)
		{
		    Object.Destroy(b);	
		}
		bs = GameObject.FindGameObjectsWithTag("ZombieDeath");
		foreach(GameObject b in bs)
		{
		    Object.Destroy(b);	
		}
	}
	
	public void SetPlayerPosition()
	{
		// Finds the spawn child named PlayerPos plus the current map index, e.g. PlayerPos3 for
		// map 3. It copies that child's position to the player object and its rotation to the
		// controller, and it throws if a tagged object or the child is missing.
		GameObject one =GameObject.FindGameObjectWithTag("PlayerPosition").transform.FindChild("PlayerPos"+GameR.mapManager.GetCurMapIndex()).gameObject;
		Transform obj = GameObject.FindGameObjectWithTag("PlayerObj").transform;
		obj.position = one.transform.position;
		Transform ctrl = GameObject.FindGameObjectWithTag("PlayerController").transform;
		ctrl.eulerAngles = one.transform.eulerAngles;
	}
	
	public void SetbGameOver(bool bOver)
	{
	   bGameOver = bOver;	
	}
	
	public void SetbWin(bool bWin)
	{
		this.bWin = bWin;
	}
}
