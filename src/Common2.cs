/*
 * Drives the shared side bar: four slide tweens, a screen-title label and the bar's buttons. Awake
 * registers comScript2 and caches one UITweener from each of the four transforms, so each must
 * carry a tweener before any TweenMove call. ComBtnResponse2 reads BtnClick.btnName to open popups
 * or panels. Its Back button closes the current panel and reopens the state that panel saved as
 * preState.
 */
using UnityEngine;

public class Common2 : MonoBehaviour {

	public Transform commonObj1;
	public Transform commonObj2;
	public Transform commonObj3;
	public Transform commonObj4;

	private UITweener tween1;
	private UITweener tween2;
	private UITweener tween3;
	private UITweener tween4;

	public UILabel gameStateName;

	/// <summary>
	/// True only while the Back case's transitions run; it is cleared right after them.
	/// </summary>
	public static bool bBack;

	public static Common2 comScript2 = null;

	void Awake () {
		comScript2 = this;
		tween1 = commonObj1.GetComponent<UITweener>();
		tween2 = commonObj2.GetComponent<UITweener>();
		tween3 = commonObj3.GetComponent<UITweener>();
		tween4 = commonObj4.GetComponent<UITweener>();
	}

	public void TweenMoveTiaoForward()
	{
		// Resetting first makes the slide restart from its start pose each time. The reverse
		// methods do not reset, so they play back from wherever the tween currently is.
		tween1.ResetToBeginning();
		tween1.PlayForward();
	}

	public void TweenMoveSetCodeForward()
	{
		tween2.ResetToBeginning();
		tween2.PlayForward();
	}

	public void TweenMoveBackForward()
	{
		tween3.ResetToBeginning();
		tween3.PlayForward();
	}

	public void TweenMoveModeCoinsForward()
	{
		tween4.ResetToBeginning();
		tween4.PlayForward();
	}

	public void TweenMoveBackReverse()
	{
		tween3.PlayReverse();
	}

	public void TweenMoveSetCodeReverse()
	{
		tween2.PlayReverse();
	}

	public void TweenMoveModeCoinsReverse()
	{
		tween4.PlayReverse();
	}

	public void ComBtnResponse2()
	{
		string a = BtnClick.btnName;
		switch (a)
		{
			case "ModeButton":
				Main.mainScript.ShowUI(GameR.gameState, false);
				Main.mainScript.ShowMain(true);
				break;
			case "1SetButton":
				Set.setScript.ShowSet(true);
				break;
			case "2EmailButton":
				Email.emailScript.ShowEmail(true);
				// Email and sign-in also show the Cover mask behind the popup.
				Cover.coverScript.ShowCover(true);
				break;
			case "3SignButton":
				Sgin.sginScript.ShowSgin(true);
				Cover.coverScript.ShowCover(true);
				break;
			case "4PresentButton":
				Exchange2.exchangeScript.ShowExchange(true);
				break;
			case "GoldButton":
				Gold.goldScript.ShowGold(true);
				break;
			case "NewGift":
				NewGift.giftScript.ShowGift(true);
				break;
			case "BigGift":
				BigGift.giftScript.ShowGift(true);
				break;
			case "LuckButton":
				// Every listed panel is hidden before the luck panel is shown, so it opens alone.
				Main.mainScript.ShowUI(GameR.gameState, false);
				Map1.mapScript.ShowMap(false);
				Main.mainScript.ShowMain(false);
				Community.communityScript.ShowCommunity(false);
				Rank.rankScript.ShowRank(false);
				Statistics.statisticsScript.ShowStatistics(false);
				Gold.goldScript.ShowGold(false);
				Luck1.luckScript.ShowLuck(true);
				Shop2.shopScript.ShowShop(false);
				break;
			case "ShoopButton":
				Gold.goldScript.ShowGold(true);
				break;
			case "BackButton":
				bBack = true;
				// Each listed state hides its panel and shows the state that panel saved; in any
				// other state, Back only toggles bBack.
				switch (GameR.gameState)
				{
					case GameState.SHOP:
						Shop2.shopScript.ShowShop(false);
						Main.mainScript.ShowUI(Shop2.shopScript.preState, true);
						break;
					case GameState.EQUIP:
						Equip.equipScript.ShowEquip(false);
						Main.mainScript.ShowUI(Equip.equipScript.preState, true);
						break;
					case GameState.MAP:
						Map1.mapScript.ShowMap(false);
						Main.mainScript.ShowUI(Map1.mapScript.preState, true);
						break;
					case GameState.LEVEL:
						Level1.level1Script.ShowLevel(false);
						Main.mainScript.ShowUI(Level1.level1Script.preState, true);
						break;
					case GameState.RANK:
						Rank.rankScript.ShowRank(false);
						Main.mainScript.ShowUI(Rank.rankScript.preState, true);
						break;
				}
				bBack = false;
				break;
			default:
				break;
		}
	}

	public void TweenMoveForward()
	{
		ShowGameState();
		TweenMoveTiaoForward();
		TweenMoveSetCodeForward();
		TweenMoveBackForward();
		TweenMoveModeCoinsForward();
	}

	public void TweenMoveReverse()
	{
		ShowGameState();
		TweenMoveBackReverse();
		TweenMoveSetCodeReverse();
		TweenMoveTiaoForward();
		TweenMoveModeCoinsReverse();
	}

	/// <summary>
	/// 显示当前界面名称
	/// </summary>
	void ShowGameState()
	{
		// Only these five states set a title; any other state keeps the label's last text.
		switch (GameR.gameState)
		{
			case GameState.EQUIP:
				gameStateName.text = "武器";
				break;
			case GameState.MAP:
				gameStateName.text = "地图";
				break;
			case GameState.LEVEL:
				gameStateName.text = "关卡";
				break;
			case GameState.RANK:
				gameStateName.text = "排行";
				break;
			case GameState.STATISTIC:
				gameStateName.text = "统计";
				break;
		}
	}
}
