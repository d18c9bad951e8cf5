/*
 * Holds one map's name, sprite, index, price and prefab, and saves its active flag and per-level
 * star ranks in PreviewLabs PlayerPrefs under keys built from spriteName. Set spriteName before
 * calling initMap, which loads the saved active flag; setActive and setMapRank write and then
 * flush.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class MapR : Object
{
	/// <summary>
	/// Key prefixes: the sprite name, and for ranks also the level number, are appended with no
	/// separator.
	/// </summary>
	public const string MapLv = "M.lv";
	public const string MapActive = "M.active";
	public const string MapRank = "M.rank";
	
	public string name;
	public string spriteName;
	public int index;
	public int price;
	public bool active;
	public GameObject pref;
	
	public MapR ()
	{
	}
	
	public string getName ()
	{
		return name;
	}
		
	public void setName (string name)
	{
		this.name = name;
	}
	
	public string getSpriteName ()
	{
		return spriteName;
	}
		
	public void setSpriteName (string spriteName)
	{
		this.spriteName = spriteName;
	}
	
	public int getIndex ()
	{
		return index;
	}
		
	public void setIndex (int index)
	{
		this.index = index;
	}
	
	public int getPrice ()
	{
		return price;
	}
		
	public void setPrice (int price)
	{
		this.price = price;
	}
	
	public bool isActive ()
	{
		return active;
	}
		
	public void setActive (bool active)
	{
		this.active = active;
		
		PlayerPrefs.SetBool (MapActive + spriteName, active);
		PlayerPrefs.Flush();
	}

	public GameObject getPref ()
	{
		return pref;
	}
		
	public void setPref (GameObject go)
	{
		pref = go;
	}
		
	public void setMapRank (int level, int stars)
	{
		// With spriteName "forest" and level 3, the key is "M.rankforest3".
		PlayerPrefs.SetInt (MapRank + spriteName + level, stars);
		PlayerPrefs.Flush();
	}
	
	public int getMapRank (int level)
	{
		// A level with no saved rank reads as 0 stars.
		return PlayerPrefs.GetInt (MapRank + spriteName + level, 0);
	}
	
	public void initMap ()
	{
		active = PlayerPrefs.GetBool (MapActive + spriteName, false);
	}
	
}
