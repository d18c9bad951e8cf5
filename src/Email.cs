/*
 * Email popup with three tabs and a page label, shown over the Cover mask. Showing remembers the
 * current state, and the close button hides the popup and the mask and restores that state.
 */
using UnityEngine;

public class Email : MonoBehaviour {

	public static Email emailScript;

	public Transform emailObj;
	public UILabel label;

	public GameObject System;
	public GameObject friend;
	public GameObject goldReq;

	private GameState preState;

	private UITweener tween;

	private int curPage = 1;
	private int maxPage = 3;

	void Awake () {
		emailScript = this;
		tween = emailObj.GetComponent<UITweener>();
		// The label starts as "1 / 3", built from curPage and maxPage.
		label.text = curPage.ToString() + " / " + maxPage.ToString();
	}

	public void ShowEmail(bool bShow)
	{
		if (bShow)
		{
			preState = GameR.gameState;
			tween.PlayReverse();
			GameR.SetGameState(GameState.EMAIL);
		}
		else
		{
			tween.PlayForward();
		}
	}

	public void EmailBtnResponse()
	{
		string a = BtnClick.btnName;
		switch (a)
		{
			// Each tab case activates one of the three content objects and deactivates the other
			// two.
			case "1TitleSystem1":
				this.System.SetActive(true);
				friend.SetActive(false);
				goldReq.SetActive(false);
				break;
			case "2TitleFriend1":
				this.System.SetActive(false);
				friend.SetActive(true);
				goldReq.SetActive(false);
				break;
			case "3GoldNeed1":
				this.System.SetActive(false);
				friend.SetActive(false);
				goldReq.SetActive(true);
				break;
			case "ToLeft":
				break;
			case "ToRight":
				break;
			case "XSpriteEmail":
				ShowEmail(false);
				Cover.coverScript.ShowCover(false);
				// ShowEmail(false) does not restore preState itself; only this close path does.
				GameR.SetGameState(preState);
				break;
			default:
				break;
		}
	}
}
