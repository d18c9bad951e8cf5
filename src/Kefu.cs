/*
 * Opens a popup panel behind a cover, saving the game state and switching to KEFU. Closing it
 * restores that state, with a sound played on each change.
 */
using UnityEngine;

public class Kefu : MonoBehaviour {

	public static Kefu kefuScript = null;
	public Transform kefuObj = null;
	private GameState preState;

	void Awake() {
		kefuScript = this;
		kefuObj.gameObject.SetActive(false);
	}

	public void ShowKefu(bool bShow) {
		if (bShow) {
			Cover.coverScript.ShowCover(true);
			kefuObj.gameObject.SetActive(true);
			// The state is saved before switching to KEFU, so closing can return to it.
			preState = GameR.gameState;
			GameR.SetGameState(GameState.KEFU);
			GameSoundResR.gameSoundRes.PlayPopup();
		}
		else {
			kefuObj.gameObject.SetActive(false);
			Cover.coverScript.ShowCover(false);
			GameR.SetGameState(preState);
			GameSoundResR.gameSoundRes.PlayClose();
		}
	}

	public void KefuBtnResponse() {
		string sBtnName = BtnClick.btnName;
		switch (sBtnName) {
		case "XSprite" :
			ShowKefu(false);
			break;
		}
	}
}
