/*
 * Shows or hides an icon panel behind a cover, filling in the player's name and head sprite and
 * saving the game state. Choosing an icon updates the player's head. Closing the panel refreshes
 * Common1 and then restores the saved state.
 */
using UnityEngine;

public class IconSet : MonoBehaviour {

	public static IconSet iconSetScript = null;
	public Transform iconSetObj = null;
	public UILabel name = null;
	public UISprite head = null;
	public GameState preState;

	void Awake() {
		iconSetScript = this;
	}

	public void ShowIconSet(bool bShow) {
		if (bShow) {
			Cover.coverScript.ShowCover(true);
			iconSetObj.gameObject.SetActive(true);
			name.text = PlayerRManager.player.name;
			preState = GameR.gameState;
			GameR.SetGameState(GameState.ICONSET);
			head.spriteName = "head" + PlayerRManager.player.head;
		}
		else {
			Cover.coverScript.ShowCover(false);
			iconSetObj.gameObject.SetActive(false);
			// The refresh runs before the saved state is restored.
			Common1.comScript1.UpdateCommon1();
			GameR.SetGameState(preState);
		}
	}

	public void IconSetBtnResponse() {
		string sBtnName = BtnClick.btnName;
		switch (sBtnName) {
		case "XSprite" :
			ShowIconSet(false);
			break;
		case "1PlayerIcon" : case "2PlayerIcon" : case "3PlayerIcon" :
		case "4PlayerIcon" : case "5PlayerIcon" : case "6PlayerIcon" :
		case "7PlayerIcon" : case "8PlayerIcon" : case "9PlayerIcon" :
			// Removing "PlayerIcon" leaves the digit, so "3PlayerIcon" gives 3.
			int iTemp = int.Parse(sBtnName.Replace("PlayerIcon", string.Empty));
			PlayerRManager.player.setHead(iTemp);
			// The sprite name is built from player.head after setHead runs, not from iTemp, for
			// example "head3".
			head.spriteName = "head" + PlayerRManager.player.head;
			break;
		}
	}
}
