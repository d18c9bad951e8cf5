/*
 * Runs the main menu: it registers itself as the shared instance, shows the menu, and may open the
 * gift panel once at startup. Menu buttons report through BtnClick.btnName, and MainBtnResponse
 * slides the mode grid, switches rank tabs, calls platform hooks, or picks a game mode and moves
 * to the equip screen or AI panel. Locked modes must be bought with Shop.Buy before they can be
 * picked. ShowUI maps a GameState to the show method of the panel that owns it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Main : MonoBehaviour {
	
	
	public static Main mainScript;
	public GameObject mainObj;
	public Transform bottom;
	public GameObject leftBtn;
	public GameObject rightBtn;
	public GameObject police;
	
	public List<Transform> rankScrolls;
	public List<Transform> grids;
	public List<Transform> titles;
	
	// Use this for initialization
	void Start () {
		mainScript= this;
		
		ShowMain(true);
		
		//判断是否显示礼包
		if(PlayerRManager.player.bGift2!=true && GameR.gameManager.ydcount >= 1
			&&!GameR.weaponManager.GetWeapon(1).active
			&&!GameR.weaponManager.GetWeapon(5).active
			&&!GameR.weaponManager.GetWeapon(6).active
			&&!GameR.weaponManager.GetWeapon(2).active){
			
			BigGift.giftScript.ShowGift(true);
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public void ShowMain(bool bShow){
		if(bShow ){
			mainObj.SetActive(true);
			GameR.SetGameState(GameState.MAIN);
			
			police.SetActive(true);
			
			mainObj.SetActive(true);
			
			Common2.comScript2.TweenMoveReverse();
			
		}else{
			police.SetActive(false);
			mainObj.SetActive(false);
		}
	}
	
	//处理model等点击按钮的回调
	public void MainBtnResponse(){
		string type = BtnClick.btnName;
		
		Debug.Log(type);
		
		switch (type) {
		case("LeftButton"):
			LeftToRight();
			
			break;
		case("RightButton"):
			RightToLeft();
			break;
		case "ModelFrame1":
			// Zombie mode has no purchase step and goes straight to the equip screen.
			MainToMap(false);
			GameR.modeManager.setCurMode(GameMode.ZombieMode);
			break;
		case "ModelFrame2":
			GameR.modeManager.setCurMode(GameMode.CompetitiveMode);
			AI.aiScript.ShowAIPanel(true);
			break;
		case "ModelFrame3":
			{
				Mode mode=GameR.modeManager.getModeByType(GameMode.SniperMode);
				if(!mode.active){
					// Locked mode: a positive Shop.Buy result unlocks and selects it, enables the
					// bundled weapon (8 here) and refreshes the mode list and Common1; the menu
					// stays open, so the mode starts only on a later tap.
					if(Shop.Buy(1,mode.price ) >0 ){
						mode.setModeActive(true);
						ModeMove.modeMove.ShowModes();
						GameR.modeManager.setCurMode(GameMode.SniperMode);
						GameR.weaponManager.GetWeapon(8).setActive(true,false);
						Common1.comScript1.UpdateCommon1();
					}
				}else{
					GameR.modeManager.setCurMode(GameMode.SniperMode);
					AI.aiScript.ShowAIPanel(true);
				}
			}
			break;
		case "ModelFrame4":			
			{
				Mode mode=GameR.modeManager.getModeByType(GameMode.KnifeMode);
				if(!mode.active){
					if(Shop.Buy(1,mode.price ) >0 ){
						mode.setModeActive(true);
						ModeMove.modeMove.ShowModes();
						GameR.modeManager.setCurMode(GameMode.KnifeMode);
						GameR.weaponManager.GetWeapon(4).setActive(true,false);
						Common1.comScript1.UpdateCommon1();
					}
				}else{
					GameR.modeManager.setCurMode(GameMode.KnifeMode);
					AI.aiScript.ShowAIPanel(true);
				}
			}
			break;
		case "ModelFrame5":
			{
				Mode mode=GameR.modeManager.getModeByType(GameMode.TimeMode);
				// Time and Elite modes unlock without a weapon and, once active, go to the equip
				// screen instead of the AI panel.
				if(!mode.active){
					if(Shop.Buy(1,mode.price ) >0 ){
						mode.setModeActive(true);
						ModeMove.modeMove.ShowModes();
						GameR.modeManager.setCurMode(GameMode.TimeMode);
						Common1.comScript1.UpdateCommon1();
					}
				}else{
					MainToMap(false);
					GameR.modeManager.setCurMode(GameMode.TimeMode);
				}
			}
			break;
		case "ModelFrame6":
			{
				Mode mode=GameR.modeManager.getModeByType(GameMode.EliteMode);
				if(!mode.active){
					if(Shop.Buy(1,mode.price ) >0 ){
						mode.setModeActive(true);
						ModeMove.modeMove.ShowModes();
						GameR.modeManager.setCurMode(GameMode.EliteMode);
						Common1.comScript1.UpdateCommon1();
					}
				}else{
					MainToMap(false);
					GameR.modeManager.setCurMode(GameMode.EliteMode);
				}
			}
			break;
		case "1TotalRank":
			ShowRankTitle(0);
			break;
		case "2NationRank":
			ShowRankTitle(1);
			break;
		case "3FriendlRank":
			ShowRankTitle(2);
			break;
		case "Exit":
			U3dCallAndroid.Exit();
			break;
		case "FeedBack":
			U3dCallAndroid.FeedBack();
			break;
		case "Kefu":
			Kefu.kefuScript.ShowKefu(true);
			break;
		default:
			break;
		}
	}
	
	void MainToMap(bool bAI){
		// Records whether the next match is against AI, then opens the equip screen and hides the
		// menu.
		GameR.isAI =bAI;
		Equip.equipScript.ShowEquip(true);
		ShowMain(false);
	}
	
	void ShowRankTitle(int index){
		// Every rank tab is reversed before the chosen one plays forward, so only that tab ends in
		// the forward state; index must be below rankScrolls.Count.
		for(int i=0;i<rankScrolls.Count;i++){
			rankScrolls[i].GetComponent<UITweener>().PlayReverse();
		}
		rankScrolls[index].GetComponent<UITweener>().PlayForward();
	}
	
	void LeftToRight(){
		print(grids.Count);
		print(grids[0].childCount);
		print(grids[0].GetChild(0).childCount);
		// Plays the tween on every grandchild of each grid, so each must carry a UITweener;
		// RightToLeft reverses the same set, and the arrow buttons swap so only one is visible.
		for(int i=0;i<grids.Count;i++){
			for(int j=0;j<grids[i].childCount;j++){
				for(int k=0;k<grids[i].GetChild(j).childCount;k++){
					grids[i].GetChild(j).GetChild(k).GetComponent<UITweener>().PlayForward();
				}
			}
		}
		for(int i=0;i<titles.Count;i++){
			titles[i].GetComponent<UITweener>().PlayForward();
		}
		bottom.GetComponent<UITweener>().PlayForward();
		
		leftBtn.SetActive(false);
		rightBtn.SetActive(true);
		
	}
	
	void RightToLeft(){
		for(int i=0;i<grids.Count;i++){
			for(int j=0;j<grids[i].childCount;j++){
				for(int k=0;k<grids[i].GetChild(j).childCount;k++){
					grids[i].GetChild(j).GetChild(k).GetComponent<UITweener>().PlayReverse();
				}
			}
		}
		for(int i=0;i<titles.Count;i++){
			titles[i].GetComponent<UITweener>().PlayReverse();
		}
		bottom.GetComponent<UITweener>().PlayReverse();
		
		leftBtn.SetActive(true);
		rightBtn.SetActive(false);
	}
	
	/// <summary> 返回当前UI界面
	/// 
	/// </summary>
	/// <param name='gs'>
	///  前一个界面
	/// </param>
	public void ShowUI( GameState gs,bool bShow){
		// GameStates without a case, such as PRESENT or NEWGIFT, are ignored.
		switch (gs) {
		case GameState.MAIN:
			mainScript.ShowMain(bShow);
			break;
		case GameState.EQUIP:
			Equip.equipScript.ShowEquip(bShow);
			break;
		case GameState.MAP:
			Map1.mapScript.ShowMap(bShow);
			break;
		case GameState.LEVEL:
			Level1.level1Script.ShowLevel(bShow);
			break;
		case GameState.COMMUNITY:
			Community.communityScript.ShowCommunity(bShow);
			break;
		case GameState.RANK:
			Rank.rankScript.ShowRank(bShow);
			break;
		case GameState.STATISTIC:
			Statistics.statisticsScript.ShowStatistics(bShow);
			break;
		case GameState.GOLD:
			Gold.goldScript.ShowGold(bShow);
			break;
		case GameState.LUCK:
			Luck1.luckScript.ShowLuck(bShow);
			break;
		case GameState.SHOP:
			Shop2.shopScript.ShowShop(bShow);
			break;
		}
	}	
	
}
