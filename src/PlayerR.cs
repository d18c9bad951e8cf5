/*
 * Keeps the player's profile in memory and writes each change to PlayerPrefs: coins, defense,
 * level, force, selected guns, identity, and win, loss, kill and headshot counts for several
 * modes. initPlayer must run first. It loads every value with its default and fills in a device
 * name, a random eight-character name and a random head when none is stored. Most setters write
 * the field, save the key and flush, while blood is kept only in memory. Coins, defense, level and
 * force sit behind properties whose backing fields hold the value minus a fixed constant.
 */
using UnityEngine;
using System;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class PlayerR
{
	/// <summary>
	/// Changing one of these keys means the value saved under the old key is no longer read, and
	/// initPlayer falls back to its default.
	/// </summary>
	public const string PlayerRForce = "P.Force";
	public const string PlayerRForceProcess = "P.ForceProcess";
	
	public const string PlayerRCWin = "P.CWin";
	public const string PlayerRCLost = "P.CLost";
	public const string PlayerRCKills = "P.CKills";
	public const string PlayerRCHeadShots = "P.CHeadShots";
	
	public const string PlayerRGift1 = "P.Gift1";
	public const string PlayerRGift2 = "P.Gift2";
	public const string PlayerRGift3 = "P.Gift3";

	public const string PlayerREWin = "P.EWin";
	public const string PlayerRELost = "P.ELost";
	public const string PlayerREKills = "P.EKills";
	public const string PlayerREHeadShots = "P.EHeadShots";
	public const string PlayerRETime = "P.ETime";
	
	public const string PlayerRTimeKills = "P.TimeKills";
	
	public const string PlayerRSWin = "P.SWin";
	public const string PlayerRSLost = "P.SLost";
	public const string PlayerRSKills = "P.SKills";
	public const string PlayerRSHeadShots = "P.SHeadShots";
	
	public const string PlayerRKWin = "P.KWin";
	public const string PlayerRKLost = "P.KLost";
	public const string PlayerRKKills = "P.KKills";
	public const string PlayerRKHeadShots = "P.KHeadShots";
	
	public const string PlayerRCoins = "P.coins";
	public const string PlayerRDefense = "P.defense";
	
	public const string PlayerRCurSelectedGun = "P.curSelectedGun";
	public const string PlayerRCurSelectedMainGun = "P.curSelectedMainGun";
	public const string PlayerRCurSelectedSubGun = "P.curSelectedSubGun";
	public const string PlayerRLevel = "P.level";
	public const string PlayerRLevelUpgrade = "P.levelUpgrade";
	public const string PlayerRHead = "P.head";
	public const string PlayerRName = "P.name";
	
	//平台返回的PID
	public const string PlayerRPid = "P.pid";
	//设备名称
	public const string PlayerRDevn = "P.devn";
	public const string DATA = "p.bdata";
	
	/// <summary>
	/// Saved under DATA by setData and loaded by initPlayer with a default of true.
	/// </summary>
	public bool data = true;
	public int coinssj ;
	private int coinsjm = 1234;
	/// <summary>
	/// Reads add coinsjm back to coinssj, so with 200 coins coinssj holds -1034. Any code that
	/// writes coinssj directly must apply the same offset.
	/// </summary>
	public int coins{
		get{
			return coinssj + coinsjm;
		}
		set{
			coinssj = value - coinsjm;
		}
	}
	
	public int gameid = 3;
	public float defensetmp;
	/// <summary>
	/// Uses the same scheme as coins with the constant 0x0DF0, done in float arithmetic.
	/// </summary>
	public float defense{
		get{
			return defensetmp + 0x0DF0;
		}
		set{
			defensetmp = value - 0x0DF0;
		}
	}
	public float blood;
	public int curSelectedGun;
	public int curSelectedMainGun;
	public int curSelectedSubGun;
	public int shootCount;
	public int shoothited;
	public float moveSpeed;
	public int leveltmp;
	/// <summary>
	/// The backing field is the level minus 7890, so initPlayer's default of 0 leaves leveltmp at
	/// -7890.
	/// </summary>
	public int level{
		get{
			return leveltmp + 7890;
		}
		set{
			leveltmp = value - 7890;
		}
	}
	public float levelUpgrade;
	public int head;
	public int forcetmp;
	/// <summary>
	/// The backing field is force minus 7547.
	/// </summary>
	public int force{
		get{
			return forcetmp + 7547;
		}
		set{
			forcetmp = value - 7547;
		}
	}
	public float forceProcess;
	
	public string name;
	//平台返回的PID
	public string pid;
	//设备名称
	public string devn;
	
	
	public int CWin;
	public int CLost;
	public int CKills;
	public int CHeadShots;
	
	public bool bGift1;
	public bool bGift2;
	public bool bGift3;

	public int EWin;
	public int ELost;
	public int EKills;
	public int EHeadShots;
	public int ETime;
	
	public int TimeKills;
	
	public int SWin;
	public int SLost;
	public int SKills;
	public int SHeadShots;
	
	public int KWin;
	public int KLost;
	public int KKills;
	public int KHeadShots;
	//游戏人物
	public GameObject playerController;
	
	//玩家管理类
	public PlayerRManager playerManager;

	public void setForce (int ff)
	{
		force = ff;
		// The property getter is read here, so the real value is saved, not the offset field.
		PlayerPrefs.SetInt (PlayerRForce, force);
		PlayerPrefs.Flush ();
	}
	
	public void setForceProcess (float fp)
	{
		forceProcess = fp;
		PlayerPrefs.SetFloat (PlayerRForceProcess, forceProcess);
		PlayerPrefs.Flush ();
	}
	
	public void setGift1 (bool bG)
	{
		bGift1 = bG;
		PlayerPrefs.SetBool (PlayerRGift1, bG);
		PlayerPrefs.Flush ();
	}

	public void setGift2 (bool bG)
	{
		bGift2 = bG;
		PlayerPrefs.SetBool (PlayerRGift2, bG);
		PlayerPrefs.Flush ();
	}

	public void setGift3 (bool bG)
	{
		bGift3 = bG;
		PlayerPrefs.SetBool (PlayerRGift3, bG);
		PlayerPrefs.Flush ();
	}
	
	/// <summary>
	/// The plain setters replace a counter outright, while the TJ methods add one match's results
	/// to the running totals.
	/// </summary>
	public void setCWin (int CWin)
	{
		this.CWin = CWin;
		PlayerPrefs.SetInt (PlayerRCWin, CWin);
		PlayerPrefs.Flush ();
	}
	
	public void setCLost (int CLost)
	{
		this.CLost = CLost;
		PlayerPrefs.SetInt (PlayerRCLost, CLost);
		PlayerPrefs.Flush ();
	}
	
	public void setCKills (int CKills)
	{
		this.CKills = CKills;
		PlayerPrefs.SetInt (PlayerRCKills, CKills);
		PlayerPrefs.Flush ();
	}
	
	public void setCHeadShots (int CHeadShots)
	{
		this.CHeadShots = CHeadShots;
		PlayerPrefs.SetInt (PlayerRCHeadShots, CHeadShots);
		PlayerPrefs.Flush ();
	}

	/// <summary>
	/// Adds one match to the competitive totals: a win or a loss, plus that match's kills and
	/// headshots. It then saves all four counters with one flush. For example, CKills 10 plus a
	/// call with 3 kills gives 13.
	/// </summary>
	public void setCTJ (bool bWin,int CKills,int CHeadShots)
	{
		if(bWin)
		{
			this.CWin++;
		}else{
			this.CLost++;
		}
		this.CKills += CKills;
		this.CHeadShots += CHeadShots;

		PlayerPrefs.SetInt (PlayerRCWin, CWin);
		PlayerPrefs.SetInt (PlayerRCLost, CLost);		
		PlayerPrefs.SetInt (PlayerRCKills, this.CKills);
		PlayerPrefs.SetInt (PlayerRCHeadShots, this.CHeadShots);
		PlayerPrefs.Flush();
	}
	
	public void setETime (int time)
	{
		ETime = time;
		PlayerPrefs.SetInt (PlayerRETime, time);
		PlayerPrefs.Flush ();
	}

	public void setEWin (int EWin)
	{
		this.EWin = EWin;
		PlayerPrefs.SetInt (PlayerREWin, EWin);
		PlayerPrefs.Flush ();
	}
	
	public void setELost (int ELost)
	{
		this.ELost = ELost;
		PlayerPrefs.SetInt (PlayerRELost, ELost);
		PlayerPrefs.Flush ();
	}
	
	public void setEKills (int EKills)
	{
		this.EKills = EKills;
		PlayerPrefs.SetInt (PlayerREKills, EKills);
		PlayerPrefs.Flush ();
	}
	
	public void setEHeadShots (int EHeadShots)
	{
		this.EHeadShots = EHeadShots;
		PlayerPrefs.SetInt (PlayerREHeadShots, EHeadShots);
		PlayerPrefs.Flush ();
	}

	public void setETJ (bool bWin, int EKills, int EHeadShots, int eTime)
	{
		// Keeps only records: kills and time are replaced and saved only when the new value is
		// higher, so 5 kills after a best of 8 changes nothing.
		if (EKills > this.EKills) {
			this.EKills = EKills;
			PlayerPrefs.SetInt (PlayerREKills, EKills);
		}
		if (eTime > ETime) {
			ETime = eTime;	
			PlayerPrefs.SetInt (PlayerRETime, ETime);
		}
		PlayerPrefs.Flush ();
	}
	
	public void setTimeTJ (int timeKills)
	{
		// Saves only a new best. An equal or lower count skips both the write and the flush.
		if (timeKills > TimeKills) {
			TimeKills = timeKills;	
			PlayerPrefs.SetInt (PlayerRTimeKills, TimeKills);
			PlayerPrefs.Flush ();
		}
	}
	
	public void setSWin (int SWin)
	{
		this.SWin = SWin;
		PlayerPrefs.SetInt (PlayerRSWin, SWin);
		PlayerPrefs.Flush ();
	}
	
	public void setSLost (int SLost)
	{
		this.SLost = SLost;
		PlayerPrefs.SetInt (PlayerRSLost, SLost);
		PlayerPrefs.Flush ();
	}
	
	public void setSKills (int SKills)
	{
		this.SKills = SKills;
		PlayerPrefs.SetInt (PlayerRSKills, SKills);
		PlayerPrefs.Flush ();
	}
	
	public void setSHeadShots (int SHeadShots)
	{
		this.SHeadShots = SHeadShots;
		PlayerPrefs.SetInt (PlayerRSHeadShots, SHeadShots);
		PlayerPrefs.Flush ();
	}
	
	/// <summary>
	/// Uses the same accumulation as setCTJ, applied to the S counters.
	/// </summary>
	public void setSTJ (bool bWin,int SKills,int SHeadShots)
	{
		if(bWin)
		{
			this.SWin++;
		}else{
			this.SLost++;
		}
		this.SKills += SKills;
		this.SHeadShots += SHeadShots;
		
		PlayerPrefs.SetInt (PlayerRSWin, SWin);
		PlayerPrefs.SetInt (PlayerRSLost, SLost);		
		PlayerPrefs.SetInt (PlayerRSKills, this.SKills);
		PlayerPrefs.SetInt (PlayerRSHeadShots, this.SHeadShots);
		PlayerPrefs.Flush();
	}
	
	public void setKWin (int KWin)
	{
		this.KWin = KWin;
		PlayerPrefs.SetInt (PlayerRKWin, KWin);
		PlayerPrefs.Flush ();
	}
	
	public void setKLost (int KLost)
	{
		this.KLost = KLost;
		PlayerPrefs.SetInt (PlayerRKLost, KLost);
		PlayerPrefs.Flush ();
	}
	
	public void setKKills (int KKills)
	{
		this.KKills = KKills;
		PlayerPrefs.SetInt (PlayerRKKills, KKills);
		PlayerPrefs.Flush ();
	}
	
	public void setKHeadShots (int KHeadShots)
	{
		this.KHeadShots = KHeadShots;
		PlayerPrefs.SetInt (PlayerRKHeadShots, KHeadShots);
		PlayerPrefs.Flush ();
	}
	
	public void setKTJ (bool bWin,int KKills,int KHeadShots)
	{
		if(bWin)
		{
			this.KWin++;
		}else{
			this.KLost++;
		}
		this.KKills += KKills;
		this.KHeadShots += KHeadShots;
		
		PlayerPrefs.SetInt (PlayerRKWin, KWin);
		PlayerPrefs.SetInt (PlayerRKLost, KLost);		
		PlayerPrefs.SetInt (PlayerRKKills, this.KKills);
		PlayerPrefs.SetInt (PlayerRKHeadShots, this.KHeadShots);
		PlayerPrefs.Flush();
	}
	
	public void setLevel (int level)
	{
		// PlayerPrefs gets the plain level; only the in-memory field carries the offset.
		this.level = level;
		PlayerPrefs.SetInt (PlayerRLevel, level);
		PlayerPrefs.Flush ();
	}
	
	public int getCoins ()
	{
		return coins;
	}
	
	public void setCoins (int coins)
	{
		this.coins = coins;
		PlayerPrefs.SetInt (PlayerRCoins, coins);
		PlayerPrefs.Flush ();
	}
	
	public void addCoins (int cs)
	{
		// A read-modify-write through the property: 200 coins plus 50 sets coinssj to -984 and
		// saves 250. No lower bound is checked, so a negative cs can take coins below zero.
		coins += cs;
		PlayerPrefs.SetInt (PlayerRCoins, coins);
		PlayerPrefs.Flush ();
	}
	
	public float getDefense ()
	{
		return defense;
	}
	public void setDefense (float defense)
	{
		this.defense = defense;
		PlayerPrefs.SetFloat (PlayerRDefense, defense);
		PlayerPrefs.Flush ();
	}
	
	public int getCurSelectedGun ()
	{
		return curSelectedGun;
	}
	
	public void setCurSelectedGun (int curSelectedGun)
	{
		this.curSelectedGun = curSelectedGun;
		PlayerPrefs.SetInt (PlayerRCurSelectedGun, curSelectedGun);
		PlayerPrefs.Flush ();
	}
	
	public int getCurSelectedMainGun(){
		return curSelectedMainGun;
	}
	
	public void setCurSelectedMainGun(int curSelectedMainGun){
		this.curSelectedMainGun = curSelectedMainGun;
		PlayerPrefs.SetInt(PlayerRCurSelectedMainGun, curSelectedMainGun);
		PlayerPrefs.Flush();
	}
	
	public int getCurSelectedSubGun(){
		return curSelectedSubGun;
	}
	
	public void setCurSelectedSubGun(int curSelectedSubGun){
		this.curSelectedSubGun = curSelectedSubGun;
		PlayerPrefs.SetInt(PlayerRCurSelectedSubGun, curSelectedSubGun);
		PlayerPrefs.Flush();
	}	
	
	public void setLevelUpgrade (float lu)
	{
		levelUpgrade = lu;
		PlayerPrefs.SetFloat (PlayerRLevelUpgrade, lu);
		PlayerPrefs.Flush ();
	}
	
	public float getBlood ()
	{
		return blood;
	}
	
	public void setBlood (float blood)
	{
		this.blood = blood;
	}
	
	/// <summary>
	/// Subtracts without clamping, so blood can drop below zero; the caller receives the new value.
	/// </summary>
	public float ReduceBlood (float rblood)
	{
		blood -= rblood;
		return blood;
	}
	
	public void AddBlood (float ablood)
	{
		blood += ablood;
	}
	
	public void SetPlayerManager (PlayerRManager pm)
	{
		playerManager = pm;
	}
	
	public void setHead (int head)
	{
		this.head = head;
		PlayerPrefs.SetInt (PlayerRHead, head);
		PlayerPrefs.Flush ();
	}
	
	public void setName (string name)
	{
		this.name = name;
		PlayerPrefs.SetString (PlayerRName, name);
		PlayerPrefs.Flush ();
	}
	
	public void setPid (string pid)
	{
		this.pid = pid;
		PlayerPrefs.SetString (PlayerRPid, pid);
		PlayerPrefs.Flush ();
	}
	
	public void setDevn (string devn)
	{
		this.devn = devn;
		PlayerPrefs.SetString (PlayerRDevn, devn);
		PlayerPrefs.Flush ();
	}
	
	public void setData (bool bd)
	{
		data = bd;
		PlayerPrefs.SetBool (DATA, bd);
		PlayerPrefs.Flush ();
	}

	public void initPlayer ()
	{
		// Defaults for a new profile are 200 coins, gun 11 as both current and secondary, gun 13
		// as main, zero or empty for everything else, and the literal "pid" for pid.
		data = PlayerPrefs.GetBool (DATA, true);
		coins = PlayerPrefs.GetInt (PlayerRCoins, 200);
		defense = PlayerPrefs.GetFloat (PlayerRDefense, 0.0f);
		curSelectedGun = PlayerPrefs.GetInt (PlayerRCurSelectedGun, 11);
		curSelectedMainGun = PlayerPrefs.GetInt (PlayerRCurSelectedMainGun, 13);
		curSelectedSubGun = PlayerPrefs.GetInt (PlayerRCurSelectedSubGun, 11);
		level = PlayerPrefs.GetInt (PlayerRLevel, 0);
		levelUpgrade = PlayerPrefs.GetFloat (PlayerRLevelUpgrade, 0.0f);
		force = PlayerPrefs.GetInt (PlayerRForce, 0);
		forceProcess = PlayerPrefs.GetFloat (PlayerRForceProcess, 0.0f);
		
		CWin = PlayerPrefs.GetInt (PlayerRCWin, 0);
		CLost = PlayerPrefs.GetInt (PlayerRCLost, 0);
		CKills = PlayerPrefs.GetInt (PlayerRCKills, 0);
		CHeadShots = PlayerPrefs.GetInt (PlayerRCHeadShots, 0);
		
		EWin = PlayerPrefs.GetInt (PlayerREWin, 0);
		ELost = PlayerPrefs.GetInt (PlayerRELost, 0);
		EKills = PlayerPrefs.GetInt (PlayerREKills, 0);
		EHeadShots = PlayerPrefs.GetInt (PlayerREHeadShots, 0);
		ETime = PlayerPrefs.GetInt (PlayerRETime, 0);
		
		SWin = PlayerPrefs.GetInt (PlayerRSWin, 0);
		SLost = PlayerPrefs.GetInt (PlayerRSLost, 0);
		SKills = PlayerPrefs.GetInt (PlayerRSKills, 0);
		SHeadShots = PlayerPrefs.GetInt (PlayerRSHeadShots, 0);
		
		KWin = PlayerPrefs.GetInt (PlayerRKWin, 0);
		KLost = PlayerPrefs.GetInt (PlayerRKLost, 0);
		KKills = PlayerPrefs.GetInt (PlayerRKKills, 0);
		KHeadShots = PlayerPrefs.GetInt (PlayerRKHeadShots, 0);
		
		head = PlayerPrefs.GetInt (PlayerRHead, 0);

		TimeKills = PlayerPrefs.GetInt (PlayerRTimeKills, 0);
		
		name = PlayerPrefs.GetString (PlayerRName, string.Empty);
		devn = PlayerPrefs.GetString (PlayerRDevn, string.Empty);
		pid = PlayerPrefs.GetString (PlayerRPid, "pid");		

		bGift1 = PlayerPrefs.GetBool (PlayerRGift1, false);
		bGift2 = PlayerPrefs.GetBool (PlayerRGift2, false);
		bGift3 = PlayerPrefs.GetBool (PlayerRGift3, false);

		// The device name is fetched from U3dCallAndroid.getDevn only while none is stored, then
		// saved, so later runs reuse it.
		if (devn.Equals(string.Empty)) {
			setDevn (U3dCallAndroid.getDevn ());
			Debug.Log ("devn:" + devn);
		}
		
		if (name.Equals(string.Empty)) {
			// An empty name is replaced with eight random lowercase letters and digits, and that
			// name is saved.
			setName(genRandomNum(8));
			Debug.Log("name:" + name);
		}
		
		// A head of 0 means unset. Random.Range with ints excludes the upper bound, so the result
		// is 1 to 8.
		if (head == 0) {
			head = UnityEngine.Random.Range (1, 9);
			setHead (head);
		}
	}
	
	/// <summary>
	/// Appends pwd_len characters picked from 36 lowercase letters and digits. Range(0, pwd.Length)
	/// yields 0 to 35, so every pick is in bounds. A length of 0 or less returns an empty string.
	/// </summary>
	public string genRandomNum (int pwd_len)
	{
		int i;
		int count = 0;
		string[] pwd = {"a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9"};
		string pwd_str = string.Empty;
		for (count = 0; count < pwd_len; count++) {
			i = UnityEngine.Random.Range (0, pwd.Length);
			// Inserting at the current length appends the character.
			pwd_str = pwd_str.Insert (pwd_str.Length, pwd [i]);
		}
		return pwd_str;
	}
}
