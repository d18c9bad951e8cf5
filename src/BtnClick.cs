/*
 * Routes each UI button click to the handler of the current screen, then plays a click sound. The
 * pressed object's name goes into the static btnName first, because every handler reads it back to
 * decide what to do. On ordinary menu screens the shared bars (Common1, Common2) see the click
 * before the screen's own handler. In-game and popup states skip the shared bars.
 */
using UnityEngine;

public class BtnClick : MonoBehaviour {

	public static string btnname;
	public static GameObject btnObj;

	/// <summary>
	/// Holds a GameObject name and is overwritten on every click, so handlers must match the exact
	/// object names used in the scene.
	/// </summary>
	public static string btnName = string.Empty;

	void Start () {
	}

	/// <summary>
	/// 按钮点击，按当前界面分发响应
	/// </summary>
	public void OnClick()
	{
		// NGUI sets UIButton.current only while a UIButton is firing. When OnClick is reached
		// another way, this object's own name is used, and only that path records btnObj.
		if (UIButton.current)
		{
			btnName = UIButton.current.gameObject.name;
		}
		else
		{
			btnObj = gameObject;
			btnName = name;
		}

		// GameR.gameState is read once here. If a shared-bar handler opens another panel, the
		// handler of the screen that was current at the click still runs afterwards.
		switch (GameR.gameState)
		{
			case GameState.MAIN:
				CommonResponse();
				Main.mainScript.MainBtnResponse();
				break;
			case GameState.MAP:
				CommonResponse();
				Map1.mapScript.MapBtnResponse();
				break;
			case GameState.LEVEL:
				CommonResponse();
				Level1.level1Script.LevelBtnResponse();
				break;
			case GameState.AI:
				CommonResponse();
				AI.aiScript.AIBtnResponse();
				break;
			case GameState.SET:
				CommonResponse();
				Set.setScript.SetBtnResponse();
				break;
			case GameState.EMAIL:
				CommonResponse();
				Email.emailScript.EmailBtnResponse();
				break;
			case GameState.SGIN:
				CommonResponse();
				Sgin.sginScript.SignBtnResponse();
				break;
			case GameState.PRESENT:
				CommonResponse();
				Present.presentScript.PresentBtnResponse();
				break;
			case GameState.COMMUNITY:
				CommonResponse();
				Community.communityScript.CommunityBtnResponse();
				break;
			case GameState.RANK:
				CommonResponse();
				Rank.rankScript.RankBtnResponse();
				break;
			case GameState.STATISTIC:
				CommonResponse();
				Statistics.statisticsScript.StatisticsBtnResponse();
				break;
			case GameState.GOLD:
				CommonResponse();
				Gold.goldScript.GoldBtnResponse();
				break;
			// LUCK and SHOP only pass the click to the shared bars.
			case GameState.LUCK:
				CommonResponse();
				break;
			case GameState.SHOP:
				CommonResponse();
				break;
			case GameState.COST:
				CommonResponse();
				Cost.costScript.CostBtnResponse();
				break;
			case GameState.ICONSET:
				CommonResponse();
				IconSet.iconSetScript.IconSetBtnResponse();
				break;
			case GameState.EMAILINFOR:
				CommonResponse();
				EmailInfor.emaiInforScript.EmailInforBtnResponse();
				break;
			case GameState.EQUIP:
				CommonResponse();
				Equip.equipScript.EquipBtnResponse();
				break;
			case GameState.GAMEPLAY:
				PlayUI.playUIScript.PlayBtnResponse();
				Debug.Log(" GameState.GAMEPLAY");
				break;
			case GameState.PAUSE:
				PauseUI.pauseUIScript.PauseBtnResponse();
				break;
			case GameState.QGAMEOVER:
				OverUI.overUIScript.ResponseQOverBtn();
				break;
			case GameState.WPTJ:
				TJWpUI.tJWpUIScript.TJWpBtnResponse();
				break;
			case GameState.EXCHANGE:
				Exchange2.exchangeScript.ExchangeBtnResponse();
				break;
			case GameState.LEVELSELECT:
				LevelInfo.levelInfoUIScript.LevelSelectedBtnResponse();
				break;
			case GameState.UPGRADEDEFENSE:
				UpgradeUI.upgradeUIScript.QUpgradeDefenseBtnResponse();
				break;
			case GameState.NEWGIFT:
				NewGift.giftScript.GiftBtnResponse();
				break;
			case GameState.BIGGIFT:
				BigGift.giftScript.GiftBtnResponse();
				break;
			case GameState.UPGRADETJ:
				UpgradeTjUI.upgradeTjUIScript.UpgradeDefenseTjBtnResponse();
				break;
			case GameState.KEFU:
				Kefu.kefuScript.KefuBtnResponse();
				break;
			default:
				break;
		}

		// 播放按钮音效
		if (Application.loadedLevel == 0)
		{
			// Scene index 0 uses one sound holder and any other scene uses the in-play one; the
			// sound plays in every state, the default case included.
			GameSoundResR.gameSoundRes.ButtonClick();
		}
		else
		{
			GameSoundResPlayR.gameSoundResPlayR.ButtonClick();
		}
	}

	/// <summary>
	/// 公共栏的按钮响应
	/// </summary>
	void CommonResponse()
	{
		// A bar is skipped when its static instance was never registered or its object was
		// destroyed.
		if (Common1.comScript1)
		{
			Common1.comScript1.ComBtnResponse1();
		}
		if (Common2.comScript2)
		{
			Common2.comScript2.ComBtnResponse2();
		}
	}
}
