/*
 * Runs the AI setup panel, where the player picks an enemy count and a difficulty before play
 * starts. ShowAIPanel saves the current game state, then shows the panel and its cover. Button
 * clicks reach AIBtnResponse, which reads the pressed name from BtnClick.btnName. OK sends the
 * count to GameR.modeManager and moves to the MAIN state, while Close goes back to the saved
 * state.
 */
using System.Collections.Generic;
using UnityEngine;

public class AI : MonoBehaviour {

	public static AI aiScript;
	public GameObject aiObj;
	public UITweener tween;
	private int MaxNum = 30;
	/// <summary>
	/// The enemy count starts at 2, and the buttons keep it between 2 and 30.
	/// </summary>
	private int curNum = 2;
	public UILabel label;
	private GameState preState;
	private static Dictionary<string, int> dt;
	
	void Awake () 
	{
		aiScript = this;
		label.text = curNum.ToString()+" / "+MaxNum.ToString();
		aiObj.SetActive(false);
	}
	
	public void ShowAIPanel(bool bShow)
	{
		if(bShow)
		{
			// Saved here so that OK and Close can return to the state that opened the panel.
			preState = GameR.gameState;
			aiObj.SetActive(true);
			Cover.coverScript.ShowCover(true);
			GameR.SetGameState(GameState.AI);
		}
		else
		{
			Cover.coverScript.ShowCover(false);
			aiObj.SetActive(false);
		}
	}
	
	public void AIBtnResponse()
	{
		string btnName = BtnClick.btnName;
		Debug.Log(btnName);
		switch(btnName)
		{
		case "IncreaseButton":
			if(curNum<30)
				curNum++;
			label.text = curNum.ToString()+" / "+MaxNum.ToString();
			break;
		case "ReduceButton":
			if(curNum>2)
				curNum--;
			label.text = curNum.ToString()+" / "+MaxNum.ToString();
			break;
		case "EasyCheck":
			// The difficulty choices pass 25, 50, 75 or 100 to SetEnemyAI.
			GameR.modeManager.SetEnemyAI(25);
			break;
		case "HardCheck":
			GameR.modeManager.SetEnemyAI(75);
			break;
		case "HellCheck":
			GameR.modeManager.SetEnemyAI(100);
			break;
		case "NormalCheck":
			GameR.modeManager.SetEnemyAI(50);
			break;
		case "OK":
			GameR.modeManager.SetEnemyCount(curNum);
			ShowAIPanel(false);
			Main.mainScript.ShowUI(preState,false);
			GameR.SetGameState(GameState.MAIN);
			Equip.equipScript.ShowEquip(true);
			break;
		case "Close":
			// The state is restored first, because ShowAIPanel(false) only hides the panel and
			// leaves the game state as it is.
			GameR.SetGameState(preState);
			ShowAIPanel(false);
			break;
		}
	}
}
