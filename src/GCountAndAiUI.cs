/*
 * Drives a panel that edits enemy count and enemy AI level, both kept in GameR.modeManager.
 * ShowQAiCountSetting has to run first: it saves the current game state, switches to
 * QAICOUNTSETTING and loads the panel from the manager. Button clicks are then dispatched by
 * BtnClick.btnName; OK writes the values back and restores the saved state, while Start writes
 * them and moves on to the AESWComm screen.
 */
using UnityEngine;
public class GCountAndAiUI : MonoBehaviour {
	public static GCountAndAiUI gCountAndAiUI;
	public GameObject settingGCAIUI;
	public UILabel eCount;
	public UISlider eAiSlider;
	public TweenScale ts;
	GameState preState;
	// Use this for initialization
	void Start () {
		settingGCAIUI.SetActive (false);
		gCountAndAiUI = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void ResponseShowQAiCountSettingBtn(){
		string btnName = BtnClick.btnName;
		Debug.Log (btnName);
		if ("OK" == btnName) {
			// The slider's 0–1 value is stored as an AI level of 0–100, so 0.37 becomes 37.
			GameR.modeManager.SetEnemyAI((int)(eAiSlider.value * 100));
			GameR.modeManager.SetEnemyCount(int.Parse(eCount.text));
			settingGCAIUI.SetActive (false);
			GameR.SetGameState(preState);
		}else if("Add" == btnName){
			int count = GameR.modeManager.GetEnemyCount();
			count++;
			GameR.modeManager.SetEnemyCount(count);
			eCount.text = "" + count;
		}else if("Reduce" == btnName){
			int count = GameR.modeManager.GetEnemyCount();
			count--;
			// The count never drops below 2: reducing from 3 or from 2 both give 2.
			if(count <= 2){
				count = 2;
			}
			GameR.modeManager.SetEnemyCount(count);
			eCount.text = "" + count;
		}else if("Start" == btnName){
			GameR.modeManager.SetEnemyAI((int)(eAiSlider.value * 100));
			GameR.modeManager.SetEnemyCount(int.Parse(eCount.text));
			settingGCAIUI.SetActive(false);
			ModeUI.modeUIScript.ShowMode(false);
			AESWComm.aeswComm.ShowAESWComm(true);
		}
	}
	public void ShowQAiCountSetting(bool bShow){
		if (bShow) {
			ts.ResetToBeginning();
			ts.PlayForward();
			preState = GameR.gameState;
			GameR.SetGameState (GameState.QAICOUNTSETTING);
			eCount.text = "" + GameR.modeManager.GetEnemyCount();
			eAiSlider.value = GameR.modeManager.GetEnemeyAI() / 100f;
			settingGCAIUI.SetActive (true);
		} else {
			settingGCAIUI.SetActive (false);
		}
	}
}
