/*
 * Describes one game mode with its price, text and unlock flag, and saves that flag in PlayerPrefs
 * under a key built from the mode's enum name.
 */
using UnityEngine;

using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;
public class Mode
{
	//僵尸模式地图解锁
	public const string ModeActive = "ZombieModeActive";

	public GameMode mode;
	public int price;
	public bool active;
	public string desc = string.Empty;
	public string name = string.Empty;
	
	public Mode (GameMode mode, int price, bool active, string desc,string name)
	{
		this.mode = mode;
		this.price = price;
		this.active = active;
		this.desc = desc;
		this.name = name;
	}
	
	//设置模式是否激活
	public void setModeActive (bool ab)
	{
		active = ab;
		// Concatenating the enum adds its name, so SniperMode is stored under
		// ZombieModeActiveSniperMode.
		PlayerPrefs.SetBool (ModeActive + mode, active);
		PlayerPrefs.Flush ();
	}

	public void setMode (GameMode gm)
	{
		mode = gm;
	}

	public void setPrice (int pr)
	{
		price = pr;
	}

	public void setDesc (string de)
	{
		desc = de;
	}
	
	//初始化
	public void initMode ()
	{
		// Overwrites the active value passed to the constructor with the stored one.
		active = PlayerPrefs.GetBool (ModeActive + mode);
	}
}
