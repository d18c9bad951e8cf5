using UnityEngine;

public class Luck1 : MonoBehaviour {
	
	public static Luck1 luckScript;
	public Transform luckObj;
	UITweener tween;
	
	// Use this for initialization
	void Awake () {
		luckScript=this;
		tween=luckObj.GetComponent<UITweener>();
	}
	
	public void ShowLuck(bool bShow){
		
		if(bShow ){
			// This tween is inverted: reverse shows the panel and forward hides it.
			tween.PlayReverse();
			GameR.SetGameState(GameState.LUCK);
		}else{
			tween.PlayForward();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
