using UnityEngine;

public class EmailInfor : MonoBehaviour {

	public static EmailInfor emaiInforScript;

	public GameObject emailInforObj;

	private UITweener tween;

	void Awake () {
		emaiInforScript = this;
		tween = emailInforObj.GetComponent<UITweener>();
	}

	public void ShowEmailInfor(bool bShow)
	{
		if (bShow)
		{
			// Showing sets EMAILINFOR; closing with the verify button hides the panel and mask but
			// leaves that state set.
			tween.PlayForward();
			GameR.SetGameState(GameState.EMAILINFOR);
		}
		else
		{
			tween.PlayReverse();
		}
	}

	public void EmailInforBtnResponse()
	{
		string a = BtnClick.btnName;
		switch (a)
		{
			case "VerifyButton1":
				ShowEmailInfor(false);
				Cover.coverScript.ShowCover(false);
				break;
			default:
				break;
		}
	}
}
