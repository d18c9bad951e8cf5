/*
 * Builds the weapon list from the Weapons XML resource, restores each entry from saved prefs, and
 * marks weapon 11 as owned. Static index tables classify list positions as sniper, knife, main gun
 * and so on. The equip methods use these tables to fill the player's main and sub slots and
 * current gun. SwitchWeapon swaps the tagged Player object for a new instance of the chosen
 * prefab. It needs prefabs registered through SetWeaponsPref before it is called.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Collections;
using UnityEngine;

public class WeaponManagerR
{
	public static int[] wpAll = new int[]{
		0,
		1,   
		2,    
		3,  
		4,
		5, 
		6,  	
		7,  		
		8,   	
		9, 	
		10, 
		11   	
	};
	
	/// <summary>
	/// Each table holds list positions, and one position can sit in several tables: 8 is sniper and
	/// rifle, and 3 and 4 are knife and heavy machine gun.
	/// </summary>
	public static int[] wpSniperIndex = new int[]{8};
	public static int[] wpHandgunIndex = new int[]{9, 10};
	public static int[] wpShotgunIndex = new int[]{17, 18};
	public static int[] wpKnifeIndex = new int[]{3, 4, 9};
	public static int[] wpRifleIndex = new int[]{0, 1, 6, 7, 8, 13, 14, 15};
	public static int[] wpHeavyMachineGunIndex = new int[]{2, 3, 4, 5, 16};
	/// <summary>
	/// Any index missing from mainGunIndex counts as a sub gun in EquipeGun.
	/// </summary>
	public static int[] mainGunIndex = new int[]{0, 1, 2, 5, 6, 7, 10};
	public static int[] subGunIndex = new int[]{3, 4, 8, 9, 11};

	private bool bInit = false;

	/// <summary>
	/// Holds WeaponR entries in XML document order, followed by three blank ones; every index in
	/// this class is a position in this list.
	/// </summary>
	private ArrayList weapons = new ArrayList();	

	// Use this for initialization
	public WeaponManagerR ()
	{
		// Parsing must come first, because initWeapon builds its prefs keys from the spriteName
		// read from the XML.
		ParseWeaponsXml();
		for(int i =0; i < weapons.Count; i++){
			((WeaponR)weapons[i]).initWeapon();
		}
		Debug.Log("Weapon Count:" + weapons.Count);
		// Weapon 11 is set owned and saved on every construction, overwriting any stored value.
		GetWeapon(11).setActive(true, false);
		InitWpRMB();
	}
	
	public void InitWpRMB() {
	}
	
	public String getPayItemName(GUNS gun) {
		return null;
	}	
	
	/// <summary>
	/// An index outside the list makes the ArrayList indexer throw ArgumentOutOfRangeException.
	/// </summary>
	public WeaponR GetWeapon(int wpIndex) {
		return (WeaponR)weapons[wpIndex];
	}

	public WeaponR GetCurSelectWeapon() {
		return (WeaponR)weapons[PlayerRManager.player.curSelectedGun];
	}

	public void SetGunActive(GUNS gun) {
		((WeaponR)weapons[(int)gun]).setActive(true, false);
	}
	
	public int getCurSelectedGun() {
		return PlayerRManager.player.curSelectedGun;
	}
	
	public int getCurSelectedMainGun() {
		return PlayerRManager.player.curSelectedMainGun;
	}
	public int getCurSelectedSubGun() {
		return PlayerRManager.player.curSelectedSubGun;
	}

	/// <summary>
	/// Scans the whole table and returns true if gunIndex appears anywhere in it.
	/// </summary>
	public bool isJuji(int gunIndex) {
		bool bret = false;
		for(int i = 0; i < wpSniperIndex.Length; i++) {
			if(gunIndex == wpSniperIndex[i]) {
				bret = true;
			}
		}
		return bret;
	}
	
	public bool isKnife(int gunIndex) {
		bool bret = false;
		for(int i = 0; i < wpKnifeIndex.Length; i++) {
			if(gunIndex == wpKnifeIndex[i]) {
				bret = true;
			}
		}
		return bret;
	}
	
	public bool isJujiCurSelectGun() {
		bool bret = false;
		for(int i = 0; i < wpSniperIndex.Length; i++) {
			if(PlayerRManager.player.curSelectedGun == wpSniperIndex[i]) {
				bret = true;
			}
		}
		return bret;
	}
	
	/// <summary>
	/// Does nothing if the sub slot already holds a sniper; otherwise the first owned sniper in
	/// table order takes the sub slot, and nothing changes if none is owned.
	/// </summary>
	public void EquipSniperWp(){
		if(isJuji(PlayerRManager.player.curSelectedSubGun)) {
			return;
		}
		for(int i = 0; i < wpSniperIndex.Length; i++) {
			WeaponR wp = (WeaponR)weapons[wpSniperIndex[i]];
			if(wp.active) {
				PlayerRManager.player.setCurSelectedSubGun(wpSniperIndex[i]);
				break;
			}
		}		
	}
	
	/// <summary>
	/// Same as EquipSniperWp with the knife table: if 3 is not owned but 4 is, 4 takes the sub
	/// slot.
	/// </summary>
	public void EquipKnifeWp() {
		if(isKnife(PlayerRManager.player.curSelectedSubGun)) {
			return;
		}
		for(int i = 0; i < wpKnifeIndex.Length; i++) {
			WeaponR wp = (WeaponR)weapons[wpKnifeIndex[i]];
			if(wp.active) {
				PlayerRManager.player.setCurSelectedSubGun(wpKnifeIndex[i]);
				break;
			}
		}			
	}
	
	/// <summary>
	/// True when gunIndex fills either the main slot or the sub slot.
	/// </summary>
	public bool CheckCurGunEquiped(int gunIndex) {
		if(GameR.weaponManager.getCurSelectedMainGun() == gunIndex ||
		GameR.weaponManager.getCurSelectedSubGun() == gunIndex) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// In knife or sniper mode, a weapon of the wrong kind gets a message and no slot changes.
	/// Otherwise the weapon fills the main or sub slot, chosen by CheckBMainGun, and becomes the
	/// current gun.
	/// </summary>
	public void EquipeGun(int indexGun) {	
		if(GameR.modeManager.curMode == GameMode.KnifeMode) {
			if(!GameR.weaponManager.isKnife(indexGun)) {
				ShowMessage.msg.showMsg("\"刀战模式\" 只能装备刀类武器.");
				return;
			}
		}
		else if(GameR.modeManager.curMode == GameMode.SniperMode){
			if(!GameR.weaponManager.isJuji(indexGun)) {
				ShowMessage.msg.showMsg("\"狙击模式\" 只能准备狙击武器.");
				return;
			}
		}
		if(CheckBMainGun(indexGun)) {
			PlayerRManager.player.setCurSelectedMainGun(indexGun);				
		}
		else {
			PlayerRManager.player.setCurSelectedSubGun(indexGun);
		}
		PlayerRManager.player.setCurSelectedGun(indexGun);
	}
	
	/// <summary>
	/// Applies only when the current gun sits in neither slot. It falls back to the main gun, or to
	/// the sub gun when the main slot holds 13.
	/// </summary>
	public void EquipeCurSelectedGun() {
		if(PlayerRManager.player.curSelectedGun != PlayerRManager.player.curSelectedSubGun &&
			PlayerRManager.player.curSelectedGun != PlayerRManager.player.curSelectedMainGun){
				if(PlayerRManager.player.curSelectedMainGun != 13){
						PlayerRManager.player.setCurSelectedGun(PlayerRManager.player.curSelectedMainGun);				
					}
					else{
						PlayerRManager.player.setCurSelectedGun(PlayerRManager.player.curSelectedSubGun);
					}
			}
	}
	
	public bool isMainGunCurSelectGun() {
		bool bret = false;
		 foreach(int i in mainGunIndex){
		 	if(PlayerRManager.player.curSelectedGun == i){
				bret = true;
		 	}
		 }
		return bret;
	}
	
	public bool CheckBMainGun(int gunindex) {
 		bool bret = false;
		foreach(int i in mainGunIndex){
			if(i == gunindex){
				bret = true;
			}
		}
		return bret;
	}
	
	/// <summary>
	/// Index 13 is ignored outright.
	/// </summary>
	public void SwitchWeapon(int index) {
		if(index == 13){
			return;
		}
		// The index is cast straight to GUNS. For NULL, the current gun is not changed and
		// InitPlayer is skipped.
		GUNS gun = (GUNS)index;
		Debug.Log("GUN:" + gun);
		if(gun != GUNS.NULL){
			PlayerRManager.player.setCurSelectedGun(index);
		}
		
		GameObject oldPlayer = GameObject.FindGameObjectWithTag("Player");		
		Transform oldtfPlayerController = GameObject.FindGameObjectWithTag("PlayerController").transform;
		GameObject newPlayer;
		if(gun == GUNS.BOMB){
			newPlayer = null;
			// Grenade prefabs sit at positions 12 to 14 of gameRes.weapons, and any unmatched
			// grenade type falls back to 12.
			switch(GameR.propManager.curSelectedGrenade) {
			case (int)Grenade.NormalGrenade:
				newPlayer = GameObject.Instantiate(GamePlayR.gameRes.weapons[12], oldPlayer.transform.position,oldPlayer.transform.rotation) as GameObject;
				break;
			case (int)Grenade.ShockGrenade:
				newPlayer = GameObject.Instantiate(GamePlayR.gameRes.weapons[13], oldPlayer.transform.position,oldPlayer.transform.rotation) as GameObject;
				break;				
			case (int)Grenade.BiomedicalGrenade:
				newPlayer = GameObject.Instantiate(GamePlayR.gameRes.weapons[14], oldPlayer.transform.position,oldPlayer.transform.rotation) as GameObject;
				break;				
			default:
				newPlayer = GameObject.Instantiate(GamePlayR.gameRes.weapons[12], oldPlayer.transform.position,oldPlayer.transform.rotation) as GameObject;
				break;
			}
		}
		else{
			Debug.Log("index:" + index);
			// Uses the prefab registered by SetWeaponsPref and places it at the old player's
			// position and rotation, then equips the weapon.
			newPlayer = GameObject.Instantiate(((WeaponR)weapons[index]).getPref(), oldPlayer.transform.position,oldPlayer.transform.rotation) as GameObject;
			EquipeGun(index);
		}
		// Unity's Destroy takes effect at the end of the frame, so the old object still exists for
		// the rest of this call.
		UnityEngine.Object.Destroy(oldPlayer.gameObject);
		if(gun != GUNS.NULL){
			newPlayer.GetComponent<PlayerRManager>().InitPlayer(oldtfPlayerController.rotation);
		}
		if(gun != GUNS.BOMB){
			WeaponR curSelectWp = (WeaponR)weapons[PlayerRManager.player.curSelectedGun];
			// An empty magazine is refilled from a spare clip on switching: 0 bullets and 3 clips
			// at 30 per clip becomes 30 bullets and 2 clips, both saved.
			if(curSelectWp.getBullets() == 0 && curSelectWp.getClips() > 0) {
				curSelectWp.setBullets(curSelectWp.getBulletsPerClip(), false);
				curSelectWp.setClips(curSelectWp.getClips() - 1, false);
			}
		}
		
		Transform parent = GameObject.FindGameObjectWithTag("PlayerObj").transform;
		newPlayer.transform.parent = parent;
}
	
	/// <summary>
	/// Reads each child of the root weapons element into a new WeaponR by matching element names,
	/// and ignores any other name. Floats parse with the invariant culture and ints with the
	/// current culture. Malformed text throws and stops construction. A weapon's index is its
	/// position in the document.
	/// </summary>
	private void ParseWeaponsXml() {
        TextAsset textAssets = (TextAsset)Resources.Load("Weapons", typeof(TextAsset));
        XmlDocument xd = new XmlDocument();
        xd.XmlResolver = null;
        xd.LoadXml(textAssets.text);
        XmlNode xnTmp = xd.SelectSingleNode("weapons");
        XmlNodeList xnl = xnTmp.ChildNodes;
        foreach (XmlNode xn in xnl) {
			WeaponR wp = new WeaponR();
            XmlElement xe = (XmlElement)xn;
			XmlNodeList xnl2 = xe.ChildNodes;
			foreach(XmlNode xn2 in xnl2) {
				if("name".Equals(xn2.Name))
				{
					wp.setName(xn2.InnerText);
				}
				else if("spriteName".Equals(xn2.Name))
				{
					wp.setSpriteName(xn2.InnerText);
				}
				else if("initAttackPower".Equals(xn2.Name))
				{
					wp.setInitAttackPower(float.Parse(xn2.InnerText, CultureInfo.InvariantCulture));
				}
				else if("bulletsPerClip".Equals(xn2.Name))
				{
					wp.setBulletsPerClip(int.Parse(xn2.InnerText));
				}
				else if("clipPrice".Equals(xn2.Name))
				{
					wp.setClipPrice(int.Parse(xn2.InnerText));
				}
				else if("price".Equals(xn2.Name))
				{
					wp.setPrice(int.Parse(xn2.InnerText));
				}
				else if("clips".Equals(xn2.Name))
				{
					// The XML value is written only when no saved value exists. spriteName must
					// come before clips within an element, since the prefs key is built from it.
					wp.setClips(int.Parse(xn2.InnerText), true);
				}
				else if("active".Equals(xn2.Name)) 
				{
					// The element's text is not used; the weapon is stored as not owned only when
					// no saved value exists.
					wp.setActive(false, true);
					Debug.Log(xn2.InnerText);
				}
				else if("FRATES".Equals(xn2.Name)) 
				{
					wp.setFRATES(float.Parse(xn2.InnerText, CultureInfo.InvariantCulture));
				}				
				else if("RELOAD".Equals(xn2.Name)) 
				{
					wp.setRELOAD(float.Parse(xn2.InnerText, CultureInfo.InvariantCulture));
				}
				else if("DoubleGun".Equals(xn2.Name))
				{
					wp.setBDoubleGun(Boolean.Parse(xn2.InnerText));
				}
				else if("Knife".Equals(xn2.Name))
				{
					wp.setBKnife(Boolean.Parse(xn2.InnerText));
				}
				else if("KnifeAttackRange".Equals(xn2.Name))
				{
					wp.setKnifeAttackRange(float.Parse(xn2.InnerText, CultureInfo.InvariantCulture));
				}
			}
			int idx = int.Parse((xe).GetAttribute("id")) - 1;
			weapons.Add(wp);
        }
		
		// Three blank entries take the three positions after the last parsed weapon. Their
		// spriteName is unset, so they share one prefs key per prefix.
		WeaponR wpTmp1 = new WeaponR();
		weapons.Add(wpTmp1);
		WeaponR wpTmp2 = new WeaponR();
		weapons.Add(wpTmp2);
		WeaponR wpTmp3 = new WeaponR();
		weapons.Add(wpTmp3);
	}
	
	/// <summary>
	/// Pairs prefabs with weapons by position; an array longer than the weapon list throws from
	/// GetWeapon.
	/// </summary>
	public void SetWeaponsPref(GameObject[] wpo) {
		for(int i = 0; i < wpo.Length; i++) {
			WeaponR wpr = GetWeapon(i);
			wpr.setPref(wpo[i]);
		}
	}
	
}
