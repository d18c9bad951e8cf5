/*
 * Slides the cost popup in and out, and "NoSprite" closes it together with the Cover mask.
 */
using UnityEngine;

public class Cost : MonoBehaviour {

	public static Cost costScript;

	public GameObject costObj;

	private UITweener tween;

	void Awake () {
		costScript = this;
		tween = costObj.GetComponent<UITweener>();
	}

	public void ShowCost(bool bShow)
	{
		// Only showing passes COST to SetGameState; hiding leaves the state as it is.
		if (bShow)
		{
			tween.PlayForward();
			GameR.SetGameState(GameState.COST);
		}
		else
		{
			tween.PlayReverse();
		}
	}

	public void CostBtnResponse()
	{
		string a = BtnClick.btnName;
		switch (a)
		{
			case "NoSprite":
				ShowCost(false);
				Cover.coverScript.ShowCover(false);
				break;
			case "YesSprite":
				break;
			default:
				break;
		}
	}
}
