/*
 * Slides the present panel in by playing its tween in reverse and records the earlier game state;
 * only the close button restores that state, assigning GameR.gameState directly and also hiding
 * the cover.
 */
using UnityEngine;

public class Present : MonoBehaviour {
	public static Present presentScript;
	
	public Transform prensentObj;
	UITweener tween;
	
	//记录前一个状态
	GameState preState;
	
	void Awake(){
		presentScript=this;
		tween=prensentObj.GetComponent<UITweener>();
	}
	
	//显示背景
	public void ShowPresent(bool bShow){
		if(bShow){
			preState=GameR.gameState;
			tween.PlayReverse();
			GameR.SetGameState(GameState.PRESENT);
		}else{
			tween.PlayForward();
		}
	}
	
	//处理关闭按钮的回调
	public void PresentBtnResponse(){
		string type = BtnClick.btnName;
		
		switch (type) {
		case "XSprite":
			ShowPresent(false);
			Cover.coverScript.ShowCover(false);
			GameR.gameState = preState;
			break;
		default:
			break;
		}
	}
	
}
