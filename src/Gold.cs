/*
 * Runs a purchase panel that one scene-wide instance exposes through a static field. ShowGold
 * saves the current game state, switches to GOLD and replays the panel's scale tween; hiding
 * restores the saved state. GoldBtnResponse reads the name of the clicked button from BtnClick and
 * starts a U3dCallAndroid payment for the matching item, passing this GameObject and a callback
 * method name.
 */
using UnityEngine;

public class Gold : MonoBehaviour {

	public static Gold goldScript = null;
	public Transform goldObj = null;
	private UITweener tween = null;
	private GameState preState;

	void Awake() {
		// Other scripts reach the panel through this static field, so only one Gold instance is
		// meant to exist at a time.
		goldScript = this;
		goldObj.gameObject.SetActive(false);
		// This is null if goldObj has no TweenScale, and ShowGold(true) would then throw.
		tween = goldObj.GetComponent<TweenScale>();
	}

	public void ShowGold(bool bShow) {
		if (bShow) {
			// The state is saved before switching to GOLD so that hiding can return to it.
			preState = GameR.gameState;
			goldObj.gameObject.SetActive(true);
			GameR.SetGameState(GameState.GOLD);
			// Resetting first makes each opening replay the scale tween from its start.
			tween.ResetToBeginning();
			tween.PlayForward();
		}
		else {
			GameR.SetGameState(preState);
			goldObj.gameObject.SetActive(false);
		}
	}

	public void GoldBtnResponse() {
		string sBtnName = BtnClick.btnName;
		switch (sBtnName) {
		case "BuySprite1" :
			// On scene index 0 the callback name is "UpdateCommon1"; in any other scene it is
			// "updatePlayData".
			if(Application.loadedLevel == 0)
				U3dCallAndroid.openPay(""+PAYITEM.b5250c, gameObject, "UpdateCommon1");
			else
				U3dCallAndroid.openPay(""+PAYITEM.b5250c, gameObject, "updatePlayData");
			break;
		case "BuySprite2" :
			if(Application.loadedLevel == 0)
				U3dCallAndroid.openPay(""+PAYITEM.b3250c, gameObject, "UpdateCommon1");
			else
				U3dCallAndroid.openPay(""+PAYITEM.b3250c, gameObject, "updatePlayData");
			break;
		case "BuySprite3" :
			if(Application.loadedLevel == 0)
				U3dCallAndroid.openPay(""+PAYITEM.b1500c, gameObject, "UpdateCommon1");
			else
				U3dCallAndroid.openPay(""+PAYITEM.b1500c, gameObject, "updatePlayData");
			break;
		case "BuySprite4" :
			if(Application.loadedLevel == 0)
				U3dCallAndroid.openPay(""+PAYITEM.b825c, gameObject, "UpdateCommon1");
			else
				U3dCallAndroid.openPay(""+PAYITEM.b825c, gameObject, "updatePlayData");
			break;
		case "BuySprite5" :
			if(Application.loadedLevel == 0)
				U3dCallAndroid.openPay(""+PAYITEM.b500c, gameObject, "UpdateCommon1");
			else
				U3dCallAndroid.openPay(""+PAYITEM.b500c, gameObject, "updatePlayData");
			break;
		case "XSprite" :
			ShowGold(false);
			break;
		}
	}
}
