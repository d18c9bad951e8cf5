/*
 * Runs a popup that suggests a weapon to buy and a defense level to reach. Showing it saves the
 * current game state, switches to UPGRADETJ and fills both sections, then closes at once when
 * neither has anything to offer for the current mode. Closing either restores the saved state or
 * hands over to the progress screen. Button presses are dispatched by the name in
 * BtnClick.btnName, and unlocking a weapon with coins equips it and moves the suggestion to the
 * next weapon.
 */
using UnityEngine;

public class UpgradeTjUI : MonoBehaviour {

	public static UpgradeTjUI upgradeTjUIScript;

	public GameObject upgradeTjUI;//显示提示购买可购买物品UI

	public GameObject tjObj;//统计
	public GameObject upgradeObj;//13级预告
	public TweenScale ts;
	public UILabel tjUpgradeTo;

	private GameState preState;

	public UILabel gunName;
	public UISprite gunSprite;
	public UILabel price;
	private int curTjWeapon;

	private float wpScaleX;
	private float wpScaleY;

	public UILabel dmg;
	public UILabel frate;
	public UILabel reload;
	public UILabel clipSize;
	// Use this for initialization
	void Start () {
		upgradeTjUIScript = this;
		upgradeTjUI.SetActive(false);

		// Scales are taken from the AK47 sprite so every weapon image keeps the same ratio: a
		// 100-wide slot over a 200-wide sprite gives 0.5, so a 240-wide sprite is drawn 120 wide.
		wpScaleX = gunSprite.localSize.x/gunSprite.atlas.GetSprite("AK47").width;
		wpScaleY = gunSprite.localSize.y/gunSprite.atlas.GetSprite("AK47").height;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void UpgradeDefenseTjBtnResponse()
	{
		string soundName = BtnClick.btnName;
		
		
		if("XSprite".Equals(soundName))
		{
			CloseUT();
		}
		else if("Unlock".Equals(soundName))
		{//解锁按钮
			string gp = GameR.weaponManager.getPayItemName((GUNS)curTjWeapon);
			if(gp!=null)
			{
			}
			else
			{//用金币解锁
				WeaponR wr = GameR.weaponManager.GetWeapon(curTjWeapon);
				// Only weapons with no pay item name are unlocked here, and Shop.Buy must return
				// more than 0 before the weapon is activated.
				if(Shop.Buy(1, wr.price)>0)
				{
					wr.setActive(true,false);
					UnlockWeaponCallback();
				}
			}
		}
		else if ("UpgradeD".Equals(soundName))
		{
			// Restores the saved state before opening the upgrade screen, which takes the place of
			// this popup.
			GameR.SetGameState(preState);
			upgradeTjUI.SetActive(false);
			UpgradeUI.upgradeUIScript.ShowUpgrade(true);
		}
		
	}
	
	public void ShowUpgradeTj(bool bShow)
	{
		if(bShow)
		{
			ts.ResetToBeginning();
			ts.Play();
			
			// The state is saved before switching to UPGRADETJ; otherwise CloseUT would restore
			// the popup's own state.
			preState = GameR.gameState;
			upgradeTjUI.SetActive(true);
			GameR.SetGameState(GameState.UPGRADETJ);

			// Both helpers always run first, because they fill the labels and set curTjWeapon even
			// when the popup then closes.
			bool bShowUpgradeVisible = ShowUpgrade2();
			bool bShowRecommandVisible = ShowRecommandWp();
			// Outside zombie mode only the weapon suggestion counts, and the defense section is
			// always hidden. In zombie mode the popup closes only when both sections are empty.
			if((int)GameR.modeManager.curMode!=(int)GameMode.ZombieMode)
			{
				if(!bShowRecommandVisible)
				{//竞技
					CloseUT();
				}//否则显示武器推荐
				//不能升防御力到13级
				upgradeObj.SetActive(false);
			}
			else
			{
				if(!bShowUpgradeVisible && !bShowRecommandVisible)
				{//僵尸
					CloseUT();
				}
				
				if(!bShowUpgradeVisible)
				{
					upgradeObj.SetActive(false);
				}
			}
		}
		else
		{//关闭
			upgradeTjUI.SetActive(false);
		}
	}
	
	//防御力仍能升级返回真
	private bool ShowUpgrade2()
	{
		// Returns false once the player level reaches zombieModeLevel. A level of 10 against 12
		// gives true, and the label reads 建议:升级防御力到 12 LV.
		bool bShow = true;
		
		if(PlayerRManager.player.level>=GameR.modeManager.zombieModeLevel)
		{
			bShow = false;
		}
		
		tjUpgradeTo.text = GameStringR.tjUpgradeTo.Replace("$",""+GameR.modeManager.zombieModeLevel);
		
		return bShow;
	}
	
	private bool ShowRecommandWp()
	{
		bool bShow = true;
		
		// -1 means there is no weapon to suggest, which hides the weapon section.
		curTjWeapon = WeaponRecommend.getRecommendWeaponIndex();
		if(curTjWeapon==-1)
		{
			tjObj.SetActive(false);
			bShow = false;
		}
		else
		{
			WeaponR t = GameR.weaponManager.GetWeapon(curTjWeapon);
			gunName.text = t.name;
			gunSprite.spriteName = t.spriteName;
			
			gunName.transform.parent.gameObject.SetActive(true);
			
			string gp = GameR.weaponManager.getPayItemName((GUNS)curTjWeapon);
			
			gunSprite.width = (int)(wpScaleX * gunSprite.atlas.GetSprite(gunSprite.spriteName).width);
			gunSprite.height = (int)(wpScaleY * gunSprite.atlas.GetSprite(gunSprite.spriteName).height);
			
			// Coin weapons show the price plus 金币, e.g. 5000金币, while pay items show the rmb
			// amount plus 元.
			if(GameR.weaponManager.getPayItemName((GUNS)curTjWeapon)==null)
			{
				price.text = ""+t.price + GameStringR.coins;
			}
			else
			{
				price.text = ""+t.rmb + GameStringR.yuan;
			}
			
			dmg.text = ""+t.attackPower;
			frate.text = ""+t.FRATES + "S";
			reload.text = ""+t.RELOAD + "S";
			clipSize.text = ""+t.bulletsPerClip;
		}
		
		return bShow;
	}
	
	public void CloseUT()
	{
		// In zombie mode coming from LEVEL, or coming from MAP in any mode, the progress screen is
		// shown and preState is not restored. Otherwise the saved state comes back.
		if((int)GameR.modeManager.getCurMode()==(int)GameMode.ZombieMode && preState == GameState.LEVEL)
		{
			upgradeTjUI.SetActive(false);
			ProgressUI.progressUIScript.ShowProgressUI();
		}
		else if(preState == GameState.MAP)
		{
			upgradeTjUI.SetActive(false);
			ProgressUI.progressUIScript.ShowProgressUI();
		}
		else
		{
			GameR.SetGameState(preState);
			upgradeTjUI.SetActive(false);
		}
	}
	
	public void UnlockWeaponCallback()
	{//解锁武器回调
		GameR.weaponManager.EquipeGun(curTjWeapon);
		WeaponR wp =GameR.weaponManager.GetWeapon(curTjWeapon); 
		ShowMessage.msg.showMsg(GameStringR.unlockSuccessGunAndEquiped.Replace("$",wp.name));
		// After equipping, a new suggestion is computed, and the popup closes if none is left.
		if(!ShowRecommandWp())
		{
			CloseUT();
		}
	}
}
