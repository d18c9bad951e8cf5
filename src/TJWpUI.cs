/*
 * Shows a popup offering one recommended weapon. ShowRecommandWp stores the weapon index, switches
 * the game state to WPTJ, and fills the name, icon and price. Unlock either opens a payment
 * through U3dCallAndroid, whose callback UnlockWeaponCallback2 equips the weapon, or buys the
 * weapon with coins through Shop. OK and a successful unlock close the popup and return to play
 * through PlayUI.ShowPlay.
 */
using System;
using UnityEngine;

public class TJWpUI : MonoBehaviour{
	
	public GameObject tJWpUI;
	
	public UILabel gunName;
	
	public UISprite gunSprite;
	
	public UILabel price;
	
	private int curTjWeapon;
	
	private float wpScaleX;
	private float wpScaleY;
	
	GameState preState;
	
	public static TJWpUI tJWpUIScript;
	
	void Start () {
		
		tJWpUIScript = this;
		this.tJWpUI.SetActive(false);
		// Same AK47-based scaling as PlayUI, used when the popup shows another weapon's icon.
		wpScaleX = gunSprite.localSize.x /gunSprite.atlas.GetSprite("AK47").width;
		wpScaleY = gunSprite.localSize.y /gunSprite.atlas.GetSprite("AK47").height;
	}	
	
	void Update () {
	}
	
	public void TJWpBtnResponse(){
		string name = BtnClick.btnName;
		if("OK".Equals(name)){
			CloseRecommandUI();
		}else if("Unlock".Equals(name)){
			string itemName = GameR.weaponManager.getPayItemName((GUNS)curTjWeapon);
			// A non-null pay item name means the weapon is sold for money and its price shows in
			// yuan; null means it costs coins.
			if(itemName != null){				
				U3dCallAndroid.openPay(itemName, this.gameObject, "UnlockWeaponCallback2");
			}else{
				WeaponR weaponSelect = GameR.weaponManager.GetWeapon(this.curTjWeapon);
				int isPay = Shop.Buy((int)BUYITEM.WEAPON, weaponSelect.price);
				// Only a positive Shop.Buy result unlocks and equips the weapon; otherwise the
				// popup stays open.
				if( isPay > 0){
					weaponSelect.setActive(true, false);
					GameR.weaponManager.SwitchWeapon(this.curTjWeapon);
					CloseRecommandUI();
				}
			}
		}
	}
	
	public void ShowRecommandWp(int twp){
		this.tJWpUI.SetActive(true);
		this.preState = GameR.gameState;
		GameR.SetGameState(GameState.WPTJ);
		curTjWeapon = twp;
		WeaponR weaponSelect = GameR.weaponManager.GetWeapon(this.curTjWeapon);
		gunName.text = weaponSelect.name;
		gunSprite.spriteName = weaponSelect.spriteName;
		gunName.transform.parent.gameObject.SetActive(true);
		
		string itemName = GameR.weaponManager.getPayItemName((GUNS)curTjWeapon);
		//临时解决字体与图片
		this.gunSprite.width = (int)(this.wpScaleX * this.gunSprite.atlas.GetSprite(this.gunSprite.spriteName).width);//动态设置sprite size
		this.gunSprite.height = (int)(this.wpScaleY * this.gunSprite.atlas.GetSprite(this.gunSprite.spriteName).height);
		
		if(GameR.weaponManager.getPayItemName((GUNS)this.curTjWeapon) == null){
			this.price.text = weaponSelect.price + GameStringR.coins;
		}else{
			WeaponR weapon = GameR.weaponManager.GetWeapon(curTjWeapon);
			this.price.text = weapon.rmb + GameStringR.yuan;
		}
	}
	
	public void UnlockWeaponCallback2(){
		GameR.weaponManager.SwitchWeapon(this.curTjWeapon);
		CloseRecommandUI();
	}
	
	/// <summary>
	/// Closing always goes through ShowPlay(true), which sets the state back to GAMEPLAY.
	/// </summary>
	private void CloseRecommandUI(){
		tJWpUI.SetActive(false);
		PlayUI.playUIScript.ShowPlay(true);
	}
}
