/*
 * Fills and shows the level detail popup for ZombieQModeManager.curSelectLevel and handles its
 * start and close buttons, moving the game state between LEVELSELECT and LEVEL.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour {
	
	public static LevelInfo levelInfoUIScript;
	public GameObject levelSelectedUI;
	public UILabel task1;
	public UILabel task2;
	public UILabel task3;
	public UISprite mapSprite;
	public TweenScale bgScale;
	
	public UILabel title;
	
	// Use this for initialization
	void Start () {
		levelInfoUIScript=this;
		
		levelSelectedUI.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void ShowLevelInfo(){
		GameR.SetGameState(GameState.LEVELSELECT);
		
		// Rewinding first makes the scale tween replay each time the popup opens.
		bgScale.ResetToBeginning();
		bgScale.PlayForward();
		
		levelSelectedUI.SetActive(true);
		mapSprite.spriteName=GameR.mapManager.GetCurMap().spriteName;
		// Each task template has its "$" replaced by an enemy count for the selected level.
		task1.text=GameStringR.task1.Replace("$",""+NumericalZombieModeManager.getEnemyCountUnBoss(ZombieQModeManager.curSelectLevel));
		task2.text=GameStringR.task2.Replace("$",""+NumericalZombieModeManager.getEnemyCountMediumBoss(ZombieQModeManager.curSelectLevel));
		task3.text=GameStringR.task3.Replace("$",""+NumericalZombieModeManager.getEnemyCountBoss(ZombieQModeManager.curSelectLevel));
		
		title.text=GameR.mapManager.GetCurMap().name;
	}
	
	//处理Start Cancel等LevelSelected按钮的回调
	public void LevelSelectedBtnResponse(){
		string type = BtnClick.btnName;
		
		// Both buttons close the popup and return to LEVEL; only LevelStart goes on to the upgrade
		// prompt.
		if("LevelStart".Equals(type)){
			levelSelectedUI.SetActive(false);
			GameR.SetGameState(GameState.LEVEL);
			//提示升级坦克 显示升级坦克
			UpgradeTjUI.upgradeTjUIScript.ShowUpgradeTj(true);
		}else if("XSprite".Equals(type)){
			levelSelectedUI.SetActive(false);
			GameR.SetGameState(GameState.LEVEL);
		}
	}

}
