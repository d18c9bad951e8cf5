/*
 * Runs the map-selection screen. Clicking an "NMap" button selects map N and plays a
 * close-then-open fill animation that swaps the sprite. The screen also tracks which unlocked map
 * a game will start on. The static mapIndex and activeMapIndex keep their values when the screen
 * is reopened. bPress blocks new selections until the animation sets it back to false.
 */
using System;
using UnityEngine;
using System.Collections;

public class MapUI : MonoBehaviour
{
	public static MapUI mapScript;
	public GameObject mapUI;
	
	public UIPanel panel;
	public UISprite map;
	public UILabel unLockDesc;
	public GameObject unlockAllMap;
	
	/// <summary>
	/// 表示当前选中的地图
	/// </summary>
	private static int mapIndex = 1;
	
	/// <summary>
	/// 表示已解锁且正在玩的地图
	/// </summary>
	private static int activeMapIndex = 1;
	
	/// <summary>
	/// bChange drives the closing half of the animation and bOpen the opening half.
	/// </summary>
	private bool bChange = false;
	private bool bOpen;
	private string mapName;
	private bool bPress =false;
	
	
	// Use this for initialization
	void Start () {
		mapScript = this;
		mapUI.SetActive(false);
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void MapBtnResponse()
	{
		string BtnName = BtnClick.btnName;
		// For "3Map", removing "Map" leaves "3", so mapIndex becomes 3.
		if(BtnName.EndsWith("Map"))
		{
			if(!bPress) //是否处于动画状态
			{
				mapIndex = int.Parse(BtnName.Replace("Map",string.Empty));
				bChange = true;
				bPress = true;
				ShowMapSelf();
			}
			
		}
		else if(BtnName.Equals("UnlockMap1"))
		{
			// mapIndex is 1-based and GetMapByIndex is 0-based, so each case passes mapIndex-1,
			// which is the selected map. Map 1 or any other value unlocks nothing.
			switch (mapIndex)
			{
			case 2:
				GameR.mapManager.SetCurUnlockMap(GameR.mapManager.GetMapByIndex(1)); //当前地图为地图1，只能解锁地图2
				break;
			case 3:
				GameR.mapManager.SetCurUnlockMap(GameR.mapManager.GetMapByIndex(2));
				break;
			case 4:
				GameR.mapManager.SetCurUnlockMap(GameR.mapManager.GetMapByIndex(3));
				break;
			case 5:
				GameR.mapManager.SetCurUnlockMap(GameR.mapManager.GetMapByIndex(4));
				break;
			}
		}
		else if(BtnName.Equals("UnlockAllMaps"))
		{
			// Passes this GameObject and the name "ShowMapSelf" to the payment call.
			U3dCallAndroid.openPay(""+PAYITEM.allmaps,gameObject,"ShowMapSelf");
		}
		else if(BtnName.Equals("BackBtn"))
		{
			mapUI.SetActive(false);
			RecommandEquiped.recommandEquipedScript.ShowRecommandEquiped(true);
			
		}
	}

	public void StartGame()
	{
		mapUI.SetActive(false);
		// Starts on the last unlocked map that was shown, which may differ from the one currently
		// selected if that one is locked.
		GameR.mapManager.SetCurMapIndex(activeMapIndex);
		UpgradeTjUI.upgradeTjUIScript.ShowUpgradeTj(true);
	}
	
	/// <summary>
	/// Per-step fill change. Closing steps remove 0.01, 0.02, 0.03 and so on. Opening steps then
	/// add amounts that shrink by 0.01 each time.
	/// </summary>
	float a = 0.01f;
	/// <summary>
	/// Runs one animation step per call and then restarts itself after 0.05 seconds while either
	/// phase is active. Both phases can run in the same step when closing finishes.
	/// </summary>
	IEnumerator ShowSelectedMap()
	{
		if(bChange)
		{
			map.fillAmount -= a;
			a += 0.01f;// 减速度
			
			if(map.fillAmount <0.02f)
			{
				map.spriteName=mapName;
				bChange=false;
				bOpen = true;
			}
		}
		
		if(bOpen)
		{
			map.fillAmount += a;
			a -= 0.01f;  // 加速度
			
			
			// The opening ends, and clicks are accepted again, only once fillAmount reads exactly
			// 1.
			if(map.fillAmount ==1) //打开地图完毕
			{
				bOpen = false;
				bPress = false;
			}
		}
		
		
		yield return new WaitForSeconds(0.05f);
		
		if(bChange || bOpen)
			StartCoroutine(ShowSelectedMap());
		
	}
	
	public void ShowMap(bool bShow)
	{
		if(bShow)
		{
			// Resets the map manager's current map to 1, but the screen re-animates the static
			// mapIndex kept from the last visit.
			GameR.mapManager.curMapIndex=1;
			mapUI.SetActive(true);
			GameR.SetGameState(GameState.MAP);
			bChange = true;
			bPress = true;
			ShowMapSelf();
		}
		else
		{
			mapUI.SetActive(false);
		}
	}
	
	public void ShowMapSelf()
	{
		int i=0;
		mapName = "map"+mapIndex;
		MapR map = null;
		// Counts unlocked maps among indices 0 to 4. The unlock-all button is shown only while
		// fewer than two are unlocked.
		for(int j=0;j<5;j++)
		{
			map = GameR.mapManager.GetMapByIndex(j);
			if(map.active)
			{
				i++;
			}
		}
		
		if(i>=2)
		{
			unlockAllMap.SetActive(false);
		}
		else
		{
			unlockAllMap.SetActive(true);
		}
		
		map =GameR.mapManager.GetMapByIndex(mapIndex-1);
		if(!map.active)  //如果这个地图是未解锁的话，进入这个地图前作相关提示
		{
			unLockDesc.transform.parent.gameObject.SetActive(true);
			// Each "$" in the hint becomes 10*(mapIndex-1). For map 3 that is "20".
			unLockDesc.text=GameStringR.unlockDescStr.Replace("$",""+(10*(mapIndex-1)));
		}
		else
		{
			unLockDesc.transform.parent.gameObject.SetActive(false);
			activeMapIndex=mapIndex;
		}
		
		StartCoroutine(ShowSelectedMap());
	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy()
	{
		mapScript = null;
		print("Map UI Destroy");
	}
}
