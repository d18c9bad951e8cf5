/*
 * Shows or hides the community panel and switches it between its share and gold-request views.
 */
using UnityEngine;

public class Community : MonoBehaviour {

	public static Community communityScript;

	public Transform communityObj;
	public GameObject goldNeed;
	public GameObject share;

	private UITweener tween;

	void Awake () {
		communityScript = this;
		tween = communityObj.GetComponent<UITweener>();
	}

	public void ShowCommunity(bool bShow)
	{
		// The panel is shown by reversing the tween and hidden by playing it forward, the opposite
		// of Cost. Only showing passes COMMUNITY to GameR.SetGameState.
		if (bShow)
		{
			tween.PlayReverse();
			GameR.SetGameState(GameState.COMMUNITY);
		}
		else
		{
			tween.PlayForward();
		}
	}

	public void CommunityBtnResponse()
	{
		string a = BtnClick.btnName;
		switch (a)
		{
			case "ShareOff":
				share.SetActive(true);
				goldNeed.SetActive(false);
				break;
			case "GoldNeedOff":
				share.SetActive(false);
				goldNeed.SetActive(true);
				break;
			default:
				break;
		}
	}
}
