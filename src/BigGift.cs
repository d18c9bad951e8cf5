/*
 * Shows the big gift offer, starts a payment for it and applies its rewards. ShowGift saves the
 * game state, switches to BIGGIFT and replays a scale tween. When the payment succeeds,
 * BuyBigGiftRet unlocks the weapons, adds items and coins, refreshes any open equip lists and
 * closes the offer.
 */
using System.Collections.Generic;
using UnityEngine;

public class BigGift : MonoBehaviour
{
	public static BigGift giftScript;
	
    public GameObject giftObj;

    private GameState preState;
	
	private UITweener tweener;
	
	private static Dictionary<string, int> du;
	// Use this for initialization
    void Start() 
	{	
		giftScript = this;
		
        giftObj.SetActive(false);
		
		// The tween is found here in Start, so ShowGift needs Start to have run before it is
		// called.
		tweener = giftObj.transform.FindChild("LagPosition").GetComponent<TweenScale>();
    }
    
	// Update is called once per frame
    void Update() 
	{
	
	}
	
	public void ShowGift(bool bShow)
	{
		if(bShow)
		{
            preState = GameR.gameState;
            GameR.SetGameState(GameState.BIGGIFT);
			giftObj.SetActive(true);
            tweener.ResetToBeginning();
            tweener.PlayForward();
		}
		else
		{
			GameR.SetGameState(preState);
			giftObj.SetActive(false);
		}
	}

	public void GiftBtnResponse()
	{
		string btnName = BtnClick.btnName;
		switch(btnName)
		{
			case "Buy":
				// The payment layer is given this GameObject and the method name BuyBigGiftRet, so
				// renaming that method breaks the purchase callback.
				U3dCallAndroid.openPay(string.Empty+PAYITEM.biggift,this.gameObject,"BuyBigGiftRet");
				break;	
			case "XSprite":
                ShowGift(false);
				break;	
		}	
	}   
	
	public void BuyBigGiftRet()
	{
		GameR.weaponManager.GetWeapon(1).setActive(true,false);
		GameR.weaponManager.GetWeapon(5).setActive(true,false);	
		
		GameR.weaponManager.GetWeapon(6).setActive(true,false);
		GameR.weaponManager.GetWeapon(2).setActive(true,false);
		GameR.weaponManager.EquipeGun(1);
		// Each item count is read and then written back with its bonus added, for example 3
		// medical kits become 13.
		PropR pr = GameR.propManager.getMedical();
		pr.setCount(pr.count+10,false);
		pr = GameR.propManager.getGrenade(2);
		pr.setCount(pr.count+5,false);
		pr = GameR.propManager.getDecoy();
		pr.setCount(pr.count+5,false);
		pr = GameR.propManager.getGlove(2);
		pr.setCount(pr.count+5,false);
		PlayerRManager.player.addCoins(1000);
		PlayerRManager.player.setGift2(true);
		Common1.comScript1.UpdateCommon1();
		
		
		// The equip lists are rebuilt only when the offer was opened from the equip screen, so
		// that they show the new items.
		if(preState == GameState.EQUIP)
		{
			if(Equip.equipScript.listType==0)
				Equip.equipScript.ShowSelectGun();
			else
				Equip.equipScript.ShowSelectProp();
			Equip.equipScript.ShowEquiped();
		}
		
		ShowMessage.msg.showMsg(GameStringR.getGift3Success);
		
		// Closing comes last, because ShowGift(false) restores the saved state.
		ShowGift(false);
	}
}
