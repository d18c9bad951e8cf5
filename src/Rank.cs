/*
 * Shows a ranking panel: it submits the player's score for one ranking type and fills a scrolling
 * list from the results. ShowRank opens the panel on type 0 with the player's force, and
 * RankBtnResponse picks another type from the clicked button's name. ShowWCRank stores the type
 * and score, then starts the submitScore coroutine and passes this object with the name
 * "ShowWCRankRet". ShowWCRankRet rebuilds the list from GameManagerInterface.rankUsersArray.
 * RankSelect switches between the friend and country title, icon and rank objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Rank : MonoBehaviour {
	
	/// <summary>
	/// Static handle to the instance, assigned in Awake; if there are several instances, the last
	/// one to wake wins.
	/// </summary>
	public static  Rank rankScript;
	
	public Transform rankObj;
	
	public GameObject friendIcon;
	public GameObject countryIcon;
	public GameObject friendTitle;
	public GameObject countryTitle;
	public GameObject friendRank;
	public GameObject countryRank;
	
	
	public GameObject oneItem;
	public GameObject selfItem;
	public UIScrollView rankSV;
	
	
	bool isFriend = false;
	
	
	/// <summary>
	/// rank中会修改游戏状态，需要保存返回时的状态
	/// </summary>
	public GameState preState;
	
	/// <summary>
	/// Holds the row clones made by ShowWCRankRet, so the next result can destroy them before it
	/// adds new ones.
	/// </summary>
	ArrayList usersItemArray=new ArrayList();
	void Awake(){
		rankScript=this;
		
		// oneItem is only a template for cloning, so it stays hidden; each clone is shown only
		// after it is filled.
		oneItem.SetActive(false);
		
		ShowRank(false);
		
	}
	
	/// <summary>
	/// These are set by ShowWCRank and read later by ShowWCRankRet, where curTypeScore fills the
	/// self row's score.
	/// </summary>
	int curTypeScore;
	int curType;
	public void ShowRank(bool bShow){
		
		if(bShow){
			// preState is left as it was when Common2.bBack is true, so the earlier saved state is
			// kept.
			if(!Common2.bBack)
				preState=GameR.gameState;
			
			rankObj.gameObject.SetActive(true);
			GameR.SetGameState(GameState.RANK);
			
			//将current的值传进去
			ShowWCRank(0,PlayerRManager.player.force);
			
			//tween动画
			Common2.comScript2.TweenMoveForward();
			
			
		}
		else{
			rankObj.gameObject.SetActive(false);
		}
		
	}
	
	
	
	
	
	public UILabel scoreProperty;
	
	
	
	
	public void ShowWCRank(int type,int score)
	{
		scoreProperty.text= GameStringR.scorePropertyArray[type];
		
		
		curType=type;
		curTypeScore=score;
		
		StartCoroutine(GameR.gameManagerInterface.submitScore(type,score, 50 , PlayerRManager.player.gameid, PlayerRManager.player.devn,PlayerRManager.player.head,PlayerRManager.player.name,gameObject, "ShowWCRankRet"));
	}
	public void ShowWCRankRet(){
		
		Debug.Log(GameManagerInterface.rankUsersArray.Count);
		
		//destroy old rank items
		for(int i=0;i<usersItemArray.Count;i++){
			GameObject temp=(GameObject)usersItemArray[i];
			temp.transform.parent=null;
			DestroyObject(temp.gameObject);
		}
		usersItemArray.Clear();
		
		
		
		
		// If there are no results, the method stops after clearing the rows, and the self row
		// keeps its earlier text.
		if(GameManagerInterface.rankUsersArray.Count<1){
			return;
		}
		
		//set self item
		User user=(User)GameManagerInterface.rankUsersArray[0];
		
		UILabel rankBelong=selfItem.transform.FindChild("LabelRank").GetComponent<UILabel>();
		rankBelong.text=""+user.topn;
		Debug.Log("user.topn:"+user.topn);
		
		UISprite themLese=selfItem.transform.FindChild("Head").GetComponent<UISprite>();
		themLese.spriteName="head"+PlayerRManager.player.head;
		
		UILabel nameBelong=selfItem.transform.FindChild("LabelName").GetComponent<UILabel>();
		nameBelong.text=PlayerRManager.player.name;
		
		UILabel scoreBelong=selfItem.transform.FindChild("LabelScore").GetComponent<UILabel>();
		scoreBelong.text=""+curTypeScore;
		
		
		
		// If element 1 is missing, only the self row is shown.
		if(GameManagerInterface.rankUsersArray.Count<2){
			return;
		}
		
		//set rank item
		ArrayList userList=(ArrayList)GameManagerInterface.rankUsersArray[1];
		for(int i=0;i<userList.Count;i++){
			user=(User)userList[i];
			
			//instance a new item
			GameObject tempObj=GameObject.Instantiate(oneItem) as GameObject;
			tempObj.transform.parent=oneItem.transform.parent;
			usersItemArray.Add(tempObj);
			
			tempObj.transform.localScale=Vector3.one;
			Vector3 itemPos=Vector3.zero;
			// Rows are placed 60 units apart going down, so i=3 gets y=-180.
			itemPos.y+=-i*60;
			tempObj.transform.localPosition=itemPos;
			
			UISprite rankImage=tempObj.transform.FindChild("Rank").GetComponent<UISprite>();
			rankBelong=tempObj.transform.FindChild("LabelRank").GetComponent<UILabel>();
			
			// The medal is chosen by position in the list, not by topn: the first three rows show
			// the first, second or third sprite and hide the number label.
			if(i<=2){
				switch(i){
				case 0:
					rankImage.spriteName="first";
					break;
				case 1:	
					rankImage.spriteName="second";
					break;
				case 2:
					rankImage.spriteName="third";
					break;
				}
				rankImage.gameObject.SetActive(true);
				rankBelong.gameObject.SetActive(false);
			}
			else{
				rankBelong.text=""+user.topn;
				Debug.Log("user.topn:"+user.topn);
				rankImage.gameObject.SetActive(false);
				rankBelong.gameObject.SetActive(true);
			}
			
			
			//head protect
			themLese=tempObj.transform.FindChild("Head").GetComponent<UISprite>();
			// Any head index outside 1 to 8 falls back to head1, so 0 or 9 both become "head1".
			if(user.himg>8|| user.himg<1){
				themLese.spriteName="head"+1;				
			}
			else{
				themLese.spriteName="head"+user.himg;					
			}
			
			
			nameBelong=tempObj.transform.FindChild("LabelName").GetComponent<UILabel>();
			nameBelong.text=user.name;
			
			scoreBelong=tempObj.transform.FindChild("Score").GetComponent<UILabel>();
			scoreBelong.text=""+user.score;
			
			//show the item
			tempObj.SetActive(true);
			
		}
		
		//重置scrollbar
		rankSV.ResetPosition();
		
	}
	
	
	
	
	
	
	
	
	static Dictionary<string ,int> el;
	//***************************************************
	public void RankBtnResponse(){
		
		// The digit at the start of each button name matches the type passed to ShowWCRank, and a
		// name with no case does nothing.
		string objName=BtnClick.btnName;
		switch (objName)
		{
		case "Title":
		{RankSelect();}break;
		
		
		case "0PowerSprite":
		{			
			ShowWCRank(0,PlayerRManager.player.force);
		}break;
		case "1LevelSprite":
		{			
			// Type 1 takes its score from the mode manager's zombie level instead of a player
			// field.
			ShowWCRank(1,GameR.modeManager.zombieModeLevel);
		}break;
		case "2FightlSprite":
		{
			ShowWCRank(2,PlayerRManager.player.CWin);
		}break;
		case "3SnipeSprite":
		{
			ShowWCRank(3,PlayerRManager.player.SWin);
		}break;
		case "4KnifeSprite":
		{
			ShowWCRank(4,PlayerRManager.player.KWin);
		}break;
		case "5LimitedSprite":
		{
			ShowWCRank(5,PlayerRManager.player.TimeKills);
		}break;
		case "6challengelSprite":
		{
			ShowWCRank(6,PlayerRManager.player.EKills);
		}break;
		case "7DefenseSprite":
		{
			ShowWCRank(7,PlayerRManager.player.level);
		}break;
		
		}
	}
	
	
	void RankSelect(){
		
		
		// isFriend starts false, so the first click shows the friend objects and hides the country
		// ones.
		isFriend=!isFriend;
		if(isFriend){
			
			friendIcon.SetActive(true);
			friendRank.SetActive(true);
			friendTitle.SetActive(true);
			
			countryTitle.SetActive(false);
			countryIcon.SetActive(false);
			countryRank.SetActive(false);
		}
		else{
			friendIcon.SetActive(false);
			friendRank.SetActive(false);
			friendTitle.SetActive(false);
			
			countryTitle.SetActive(true);
			countryIcon.SetActive(true);
			countryRank.SetActive(true);
		}
	}
}
