/*
 * Holds one weapon's XML settings and its player state: bullets, clips, ownership and level. That
 * state is stored in PreviewLabs PlayerPrefs under keys made of a prefix plus spriteName. Setters
 * called with binit true only seed a key that is missing and leave the field unchanged otherwise.
 * Called with false, they always overwrite the value and flush. initWeapon reads the stored values
 * back into the fields.
 */
using System;
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class WeaponR : UnityEngine.Object
{
	/// <summary>
	/// Prefixes joined with spriteName to form per-weapon keys, so two weapons sharing a spriteName
	/// share saved state.
	/// </summary>
	public const String WeaponBullet = "W.bullet";
	public const String WeaponAttackPower = "W.attackPower";
	public const String WeaponActive = "W.active";
	public const String WeaponClips = "W.clips";
	public const String WeaponLV = "W.LV";
	public float FRATES;
	public float RELOAD;
	/**
	 * 1 2 3 4 5
	 * 20% more damage for each lv upgratde.
	 * 
	*/
	public int LV;
	public string name;
	public string spriteName;
	public float initAttackPower;
	public int bulletsPerClip;
	public int clipPrice;
	public int priceTmp;	
	public bool bDoubleGun;
	public bool bKnife;
	public float knifeAttackRange;
	public int rmb;
	
	public float shootingInterval;
	
	public WeaponR ()
	{
	}

	/// <summary>
	/// Rounds left in the loaded magazine; SwitchWeapon refills it from clips when it reaches 0.
	/// </summary>
	public int bullets;

	/// <summary>
	/// Stored offset by 6789: setting 500 keeps -6289 in priceTmp, and the getter adds 6789 back to
	/// give 500.
	/// </summary>
	public int price { 
		get { 
			return (priceTmp + 6789); 
		} 
		set { 
			priceTmp = value - 6789; 
		} 
	} 
	
	private float attackPower2;
	/// <summary>
	/// The base value rises by LV fifths of itself: base 100 at LV 2 gives 100 + 0.4 × 100 = 140.
	/// </summary>
	public float attackPower { 
		get { 
			return (attackPower2 + (((float)LV/5.0f) * attackPower2)); 
		} 
		set { 
			attackPower2 = value;
		} 
	} 
	public bool active;
	public int clips;
	public GameObject pref;

	public String getName() {
		return name;
	}
	
	public void setName(String name) {
		this.name = name;
	}
	
	public String getSpriteName() {
		return spriteName;
	}
	
	public void setSpriteName(String spriteName) {
		this.spriteName = spriteName;
	}
	
	public int getBullets() {
		return bullets;
	}
	
	/// <summary>
	/// With binit true, a missing key gets the value and an existing key leaves both the field and
	/// the prefs untouched.
	/// </summary>
	public void setBullets(int bullets, Boolean binit) {
		if(binit){
			if(!PlayerPrefs.HasKey(WeaponBullet + spriteName)){
				this.bullets = bullets;
				PlayerPrefs.SetInt(WeaponBullet + spriteName, bullets);
				PlayerPrefs.Flush();
			}			
		}
		else{
			this.bullets = bullets;
			PlayerPrefs.SetInt(WeaponBullet + spriteName, bullets);
			PlayerPrefs.Flush();
		}
	}

	public int getBulletsPerClip() {
		return bulletsPerClip;
	}
	
	public void setBulletsPerClip(int bulletsPerClip) {
		this.bulletsPerClip = bulletsPerClip;
	}
	
	public float getInitAttackPower() {
		return initAttackPower;
	}
	
	public void setInitAttackPower(float initAttackPower) {
		this.initAttackPower = initAttackPower;
	}
	
	public int getClipPrice() {
		return clipPrice;
	}
	
	public void setClipPrice(int clipPrice) {
		this.clipPrice = clipPrice;
	}
	
	public int getPrice() {
		return price;
	}
	
	public void setPrice(int price) {
		this.price = price;
	}
	
	public Boolean isActive() {
		return active;
	}
	
	public void setActive(Boolean active, Boolean binit) {
		if(binit){
			if(!PlayerPrefs.HasKey(WeaponActive + spriteName)){
				this.active = active;
				PlayerPrefs.SetBool(WeaponActive + spriteName, active);
				PlayerPrefs.Flush();
			}			
		}
		else{
			Debug.Log(WeaponActive + spriteName + active);
			this.active = active;
			PlayerPrefs.SetBool(WeaponActive + spriteName, active);
			PlayerPrefs.Flush();
		}
	}
	
	
	public int getClips() {
		return clips;
	}
	
	public void setClips(int clips, Boolean binit) {
		if(binit){
			if(!PlayerPrefs.HasKey(WeaponClips + spriteName)){
				this.clips = clips;
				PlayerPrefs.SetInt(WeaponClips + spriteName, clips);
				PlayerPrefs.Flush();
			}			
		}
		else{
			this.clips = clips;
			PlayerPrefs.SetInt(WeaponClips + spriteName, clips);
			PlayerPrefs.Flush();
		}
	}
	
	public float getFRATES() {
		return FRATES;
	}

	public void setFRATES(float fRATES) {
		FRATES = fRATES;
	}
	
	public float getRELOAD() {
		return RELOAD;
	}

	public void setRELOAD(float rELOAD) {
		RELOAD = rELOAD;
	}
	
	public void setBDoubleGun(Boolean bdg) {
		bDoubleGun = bdg;
	}
	public void setBKnife(Boolean bk) {
		bKnife = bk;
	}
	public void setKnifeAttackRange(float kar)
	{
		knifeAttackRange = kar;
	}
	
	
	public int getLV() {
		return LV;
	}
	
	/// <summary>
	/// LV also feeds attackPower, so changing it changes damage at once.
	/// </summary>
	public void setLV(int lV, Boolean binit) {
		if(binit)
		{
			if(!PlayerPrefs.HasKey(WeaponLV + spriteName))
			{
				this.LV = lV;
				PlayerPrefs.SetInt(WeaponLV + spriteName, lV);
				PlayerPrefs.Flush();		
			}
		}else{
			this.LV = lV;
			PlayerPrefs.SetInt(WeaponLV + spriteName, lV);
			PlayerPrefs.Flush();
		}
	}
	
	public GameObject getPref() {
		return pref;
	}
	
	public void setPref(GameObject go) {
		pref = go;
	}
	
	public void SetShootingInterval(float si) {
		shootingInterval = si;
	}
	
	public void SetRmb(int rb) {
		rmb = rb;
	}
	
	/// <summary>
	/// One fifth of price, truncated toward zero: a price of 999 gives 199.
	/// </summary>
	public int UpgradeToLvNeedCoins() {
		return (int)(price * 0.2f);
	}
	
	/// <summary>
	/// Missing keys read as 0 or false. An attack power of zero or below falls back to
	/// initAttackPower from the XML.
	/// </summary>
	public void initWeapon() {
		bullets = PlayerPrefs.GetInt(WeaponBullet + spriteName, 0);
		attackPower2 = PlayerPrefs.GetFloat(WeaponAttackPower + spriteName, 0.0f);
		if(attackPower2 <= 0){
			attackPower2 = initAttackPower;
		}
		active = PlayerPrefs.GetBool(WeaponActive + spriteName, false);
		clips = PlayerPrefs.GetInt(WeaponClips + spriteName, 0);
		LV = PlayerPrefs.GetInt(WeaponLV + spriteName, 0);
	}
}
