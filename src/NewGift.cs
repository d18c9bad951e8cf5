/*
 * Shows the starter gift panel over whatever state was active and puts that state back when
 * closed. Buying goes through a platform payment that calls BuyNewGiftRet by name. That method
 * grants five each of four props and 150 coins, sets the gift flag, refreshes the visible UI for
 * the current scene, then closes the panel.
 */
using UnityEngine;

public class NewGift : MonoBehaviour {
	public static NewGift giftScript;
	
	public GameObject giftObj;
	
	TweenScale tweener;
	
	//记录前一个状态
	GameState preState;
	
	// Use this for initialization
	void Start () {
		giftScript=this;
		giftObj.SetActive(false);
		
		tweener=giftObj.transform.FindChild("LagPosition").GetComponent<TweenScale>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//显示礼包
	public void ShowGift(bool bShow){
		if(bShow){
			preState=GameR.gameState;
			GameR.SetGameState(GameState.NEWGIFT);
			
			giftObj.SetActive(true);
			tweener.ResetToBeginning();
			tweener.PlayForward();
		}else{
			GameR.SetGameState(preState);
			giftObj.SetActive(false);
		}
		
	}
	//处理Buy close按钮回调
	public void GiftBtnResponse(){
		string type = BtnClick.btnName;
		
		switch (type) {
		case "Buy":
			U3dCallAndroid.openPay(""+PAYITEM.newgift,this.gameObject,"BuyNewGiftRet");//通知购买到的回调
			break;
		case "XSprite":
			ShowGift(false);
			break;
		default:
			break;
		}
	}
	
	//购买到了新手礼包
	public void BuyNewGiftRet(){
		
		PropR medical=GameR.propManager.getMedical();
		medical.setCount(medical.count+5,false);
		
		PropR grenade=GameR.propManager.getGrenade(0);
		grenade.setCount(grenade.count+5,false);
		
		PropR decoy=GameR.propManager.getDecoy();
		decoy.setCount(decoy.count+5,false);
		
		PropR glove=GameR.propManager.getGlove(0);
		glove.setCount(glove.count+5,false);
		
		PlayerRManager.player.addCoins(150);
		
	
		PlayerRManager.player.setGift1(true);
		
		// Scene 0 refreshes the menu UI, and the equip lists only if the gift was opened from
		// EQUIP; other scenes refresh PlayUI instead.
		if(Application.loadedLevel == 0){
			Common1.comScript1.UpdateCommon1();
			if(preState == GameState.EQUIP){
				if(Equip.equipScript.listType==0){
					Equip.equipScript.ShowSelectGun();
				}else{
					Equip.equipScript.ShowSelectProp();
				}
				Equip.equipScript.ShowEquiped();
			}
		}else{
			PlayUI.playUIScript.updatePlayData();
		}
		ShowMessage.msg.showMsg(GameStringR.getGift1Success);
		
		ShowGift(false);
	}
}
