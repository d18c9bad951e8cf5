/*
 * Email detail popup that records the game state when shown and restores it when hidden; its
 * verify button closes it and hides the Cover mask.
 */
using UnityEngine;

public class EmailInfor : MonoBehaviour {

	public static EmailInfor emaiInforScript;

	public GameObject emailInforObj;

	private UITweener tween;

	private GameState preState;

	void Awake () {
		emaiInforScript = this;
		tween = emailInforObj.GetComponent<UITweener>();
	}

	public void ShowEmailInfor(bool bShow)
	{
		if (bShow)
		{
			// Showing saves the state and sets EMAILINFOR; closing restores the saved state.
			preState = GameR.gameState;
			tween.PlayForward();
			GameR.SetGameState(GameState.EMAILINFOR);
		}
		else
		{
			tween.PlayReverse();
			GameR.SetGameState(preState);
		}
	}

	public void EmailInforBtnResponse()
	{
		string a = BtnClick.btnName;
		switch (a)
		{
			case "VerifyButton1":
				// Unlike Email, the restore happens inside ShowEmailInfor(false), so any caller
				// that hides the popup also restores the saved state.
				ShowEmailInfor(false);
				Cover.coverScript.ShowCover(false);
				break;
			default:
				break;
		}
	}
}
