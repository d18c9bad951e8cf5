/*
 * Shows the player's coins and a sprite for the current game mode, set on Start and again whenever
 * another script calls UpdateCommon through the static commonUIScript handle.
 */
using UnityEngine;
public class CommonUI : MonoBehaviour {
	public UILabel coins;
	public UILabel mode;
	public UISprite modeSprite;
	public static CommonUI commonUIScript;
	// Use this for initialization
	void Start () {
		commonUIScript = this;
		UpdateCommon();
	}
	public void UpdateCommon(){
		coins.text = "" + PlayerRManager.player.coins;
		GameMode mode = GameR.modeManager.getCurMode();
		// A mode other than these three leaves the previous sprite in place.
		if(mode == GameMode.CompetitiveMode){
			modeSprite.spriteName = "competive";
		}else if(mode == GameMode.EliteMode){
			modeSprite.spriteName = "elite";
		}else if(mode == GameMode.ZombieMode){
			modeSprite.spriteName = "zombie 1";
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
