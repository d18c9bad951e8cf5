/*
 * Shows the game-mode picker when Awake finds the game in MODE state. Each mode button stores its
 * mode in GameR.modeManager and moves the selection marker. "BeginButtom" hands over to the
 * AESWComm panel.
 */
using System;
using UnityEngine;

public class ModeUI : MonoBehaviour
{
	public static ModeUI modeUIScript;
	public GameObject modeUI;
	public GameObject[] selecteds;

	/// <summary>
	/// Static, so after the first start it stays false for the rest of the session.
	/// </summary>
	public static bool bGift = true;
	
	void Awake () {
		modeUIScript = this;
		modeUI.SetActive(false);
		if(GameR.gameState == GameState.MODE)
		{
			ShowMode(true);
		}
	}
	
	void Update () {
	}
	
	public void ShowMode(bool bShow)
	{
		if(bShow)
		{
			modeUI.SetActive(true);
			GameR.SetGameState(GameState.MODE);
			ShowSelecteds();
		}
		else
		{
			modeUI.SetActive(false);
		}
	}
	
	public void ShowSelecteds()
	{
		
		for(int i =0 ; i < selecteds.Length;i++)
		{
			selecteds[i].SetActive(false);
		}
		// Casts the current GameMode to an index, so selecteds must be ordered to match the enum
		// values.
		selecteds[(int)GameR.modeManager.curMode].SetActive(true);
	}

	public void ModeBtnResponse()
	{
		Debug.Log("competivebtn");
		string BtnName = BtnClick.btnName;
		if(BtnName.Equals("competivebtn"))
		{
			GameR.modeManager.setCurMode(GameMode.CompetitiveMode);
			
			// Only competitive mode also opens the AI count settings.
			GCountAndAiUI.gCountAndAiUI.ShowQAiCountSetting(true);
			Debug.Log("competivebtn");
			ShowSelecteds();
			
		}
		else if(BtnName.Equals("elitebtn"))
		{
			GameR.modeManager.setCurMode(GameMode.EliteMode);
			ShowSelecteds();
		}
		else if(BtnName.Equals("zombiebtn"))
		{
			GameR.modeManager.setCurMode(GameMode.ZombieMode);
			ShowSelecteds();
		}
		else if(BtnName.Equals("BeginButtom"))
		{
			modeUIScript.ShowMode(false);
			AESWComm.aeswComm.ShowAESWComm(true);
            CommonUI.commonUIScript.UpdateCommon();

            if(bGift)
			{
				bGift = false;
			}
		}
	}
	
}
