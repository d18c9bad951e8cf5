/*
 * Holds the nine maps in one ArrayList, filled by the constructor through InitMaps, and tracks the
 * current map with a one-based index. Callers assign prefabs with setMapsRref, CreateMap then
 * instantiates the current map's prefab, and ClearAllMaps destroys every scene object tagged MAP.
 * Unlocking works through setActive on the stored MapR objects, either for all of them at once or
 * map by map from other classes.
 */
using UnityEngine;
using System.Collections;

public class MapManagerR
{
	private GameResR gameRes;
	
	public MapR curUnlockMap;
	public ArrayList maps = new ArrayList();
	/// <summary>
	/// One-based: the value 1 selects maps[0] in GetCurMap and CreateMap, while GetMapByIndex takes
	/// a zero-based index.
	/// </summary>
	private int curMapIndex1 = 1;
	
	public int[] mapMaping = {9, 10, 7, 8, 5, 6, 11, 12, 13, 14};
	public MapManagerR ()
	{
		InitMaps ();
	}

	//当前游戏地图
	public int curMapIndex {
		get {
			// Both branches return the same field, so the current mode does not change the result.
			if(GameR.modeManager.curMode == GameMode.ZombieMode){
				return curMapIndex1;
			}else{
				return curMapIndex1;
			}
		}
		set { 
			curMapIndex1 = value;
		}
	}

	public void SetCurMapIndex (int cmi)
	{
		curMapIndex  = cmi;
	}

	public int GetCurMapIndex ()
	{
		return curMapIndex;
	}
	
	public MapR GetCurMap(){
		return (MapR)maps[curMapIndex - 1];
	}

	//根据索引得到地图
	public MapR GetMapByIndex (int index)
	{
		return (MapR)maps [index];
	}
	
	//初始化地图
	public void InitMaps ()
	{
		// Only the first map starts active. All nine cost 500, and their indices run 0 to 8 in
		// list order while the sprite names do not. Calling this again appends a second set of
		// nine.
		MapR map = new MapR ();
		map.setName ("运输仓库");
		map.setIndex (0);
		map.setPrice(500);
		map.setSpriteName("map1");
		map.setActive (true);
		map.initMap();
		maps.Add (map);

		map = new MapR ();
		map.setName ("科技博馆");
		map.setIndex (1);
		map.setPrice(500);
		map.setSpriteName("map4");
		map.initMap();
		maps.Add (map);
		
		map = new MapR ();
		map.setName ("沙漠小镇");
		map.setIndex (2);
		map.setPrice(500);
		map.setSpriteName("map2");
		map.initMap();
		maps.Add (map);
		
		map = new MapR ();
		map.setName ("钢铁地堡");
		map.setIndex (3);
		map.setPrice(500);
		map.setSpriteName("map3");
		map.initMap();
		maps.Add (map);
		
		map = new MapR ();
		map.setName ("玛雅神庙");
		map.setIndex (4);
		map.setPrice(500);
		map.setSpriteName("map7");
		map.initMap();
		maps.Add (map);
		
		map = new MapR ();
		map.setName ("禁地监狱");
		map.setIndex (5);
		map.setPrice(500);
		map.setSpriteName("map9");
		map.initMap();
		maps.Add (map);
		
		map = new MapR ();
		map.setName ("废墟要塞");
		map.setIndex (6);
		map.setPrice(500);
		map.setSpriteName("map5");
		map.initMap();
		maps.Add (map);
		
		map = new MapR ();
		map.setName ("夺命大桥");
		map.setIndex (7);
		map.setPrice(500);
		map.setSpriteName("map6");
		map.initMap();
		maps.Add (map);
		
		map = new MapR ();
		map.setName ("圣城宫殿");
		map.setIndex (8);
		map.setPrice(500);
		map.setSpriteName("map8");
		map.initMap();
		maps.Add (map);
	}
	
	//创建地图
	public void CreateMap ()
	{
		GameObject.Instantiate(((MapR)maps[curMapIndex - 1 ]).getPref());
	}


	/**
	 * 清空所有地图
	 */
	public void ClearAllMaps(){
		// The local array hides the maps field, so the stored MapR list is left untouched.
		GameObject[] maps = GameObject.FindGameObjectsWithTag("MAP");
		foreach(GameObject map in maps){
			GameObject.Destroy(map.gameObject);
		}
	}

	public void SetCurUnlockMap (MapR map)
	{
		curUnlockMap = map;
	}
	
	//解锁所有地图
	public void UnlockAllMaps ()
	{
		for (int i = 0; i < maps.Count; i++) {
			((MapR)maps [i]).setActive (true);
		}
	}
	
	//设置Prefab地图
	public void setMapsRref (GameObject[] mapsO)
	{
		// Prefab i goes to map i, so the array must follow list order and hold no more than nine
		// entries, or the lookup throws.
		for (int i = 0; i < mapsO.Length; i++) {
			((MapR)maps [i]).setPref (mapsO [i]); 
		}
	}
	
	public int getZombieModeMap (int level)
	{
		// Levels repeat every ten: levels 1 and 11 both give mapMaping[0] = 9, which is returned
		// as 10. Level 0 or below gives a negative index and throws.
		int index = (level - 1) % 10;
		return mapMaping [index] + 1;
	}
}
