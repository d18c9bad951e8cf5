/*
 * Fills the shared player bar from PlayerRManager.player and handles the bar's buttons. Start
 * registers comScript1 and fills the bar once, and UpdateCommon1 can be called again to refresh
 * it. ComBtnResponse1 reads BtnClick.btnName, switches panels through Main.mainScript and the
 * panel scripts, and moves the efXP effect onto the pressed tab. The Begin button follows a chain
 * of screens that depends on both GameR.gameState and the current mode.
 */
using UnityEngine;

public class Common1 : MonoBehaviour {

	public static Common1 comScript1;

	private UITweener tween1;
	private UITweener tween2;
	private UITweener tween3;

	public UISprite head;
	public UILabel name;
	public UILabel defense;
	public UISlider defenseSlider;
	public UILabel level;
	public UISlider levelSlider;
	public UILabel coins;
	public UILabel mode;

	public Transform efXP;

	public GameObject gift1;
	public GameObject gift2;
	public GameObject common1;

	void Start () {
		// Because registration happens in Start, BtnClick.CommonResponse skips this bar until
		// Start has run.
		comScript1 = this;
		UpdateCommon1();
	}

	/// <summary>
	/// 刷新玩家信息
	/// </summary>
	public void UpdateCommon1()
	{
		// The sprite name is "head" plus the player's head index, so head 3 gives "head3".
		head.spriteName = "head" + PlayerRManager.player.head;
		name.text = PlayerRManager.player.name;
		defense.text = string.Empty + PlayerRManager.player.level;
		defenseSlider.value = PlayerRManager.player.levelUpgrade;
		level.text = string.Empty + PlayerRManager.player.force;
		levelSlider.value = PlayerRManager.player.forceProcess;
		coins.text = string.Empty + PlayerRManager.player.coins;

		// With no default case, an unlisted mode leaves the label's previous text.
		switch (GameR.modeManager.curMode)
		{
			case GameMode.CompetitiveMode:
				mode.text = "对战模式";
				break;
			case GameMode.EliteMode:
				mode.text = "挑战模式";
				break;
			case GameMode.KnifeMode:
				mode.text = "刀战模式";
				break;
			case GameMode.SniperMode:
				mode.text = "狙击模式";
				break;
			case GameMode.TimeMode:
				mode.text = "限时模式";
				break;
			case GameMode.ZombieMode:
				mode.text = "僵尸模式";
				break;
		}

		// The gifts are only deactivated here and never reactivated, so a hidden gift stays hidden
		// until something else turns it on.
		if (PlayerRManager.player.bGift1)
		{
			gift1.SetActive(false);
		}
		// Gift 2 hides if its own flag is set or if any one of the four listed weapons is already
		// active.
		if (PlayerRManager.player.bGift2 ||
			GameR.weaponManager.GetWeapon(1).active ||
			GameR.weaponManager.GetWeapon(5).active ||
			GameR.weaponManager.GetWeapon(6).active ||
			GameR.weaponManager.GetWeapon(2).active)
		{
			gift2.SetActive(false);
		}
	}

	public void ComBtnResponse1()
	{
		string a = BtnClick.btnName;
		switch (a)
		{
			case "1MainButton":
				Common2.comScript2.TweenMoveReverse();
				Main.mainScript.ShowUI(GameR.gameState, false);
				Main.mainScript.ShowMain(true);
				// Assigning Transform.parent keeps world position and scale, so the local scale
				// and position are reset to place the effect on the button. These tab cases read
				// UIButton.current and so need the click to come from an NGUI button.
				efXP.parent = null;
				efXP.parent = UIButton.current.transform;
				efXP.localScale = Vector3.one;
				efXP.localPosition = Vector3.zero;
				break;
			case "2CommunityButton":
				Main.mainScript.ShowUI(GameR.gameState, false);
				Equip.equipScript.ShowEquip(true);
				efXP.parent = null;
				efXP.parent = UIButton.current.transform;
				efXP.localScale = Vector3.one;
				efXP.localPosition = Vector3.zero;
				break;
			case "3RankButton":
				Common2.comScript2.TweenMoveForward();
				Main.mainScript.ShowUI(GameR.gameState, false);
				Rank.rankScript.ShowRank(true);
				efXP.parent = null;
				efXP.parent = UIButton.current.transform;
				efXP.localScale = Vector3.one;
				efXP.localPosition = Vector3.zero;
				break;
			case "4StatisticsButton":
				Main.mainScript.ShowUI(GameR.gameState, false);
				Statistics.statisticsScript.ShowStatistics(true);
				efXP.parent = null;
				efXP.parent = UIButton.current.transform;
				efXP.localScale = Vector3.one;
				efXP.localPosition = Vector3.zero;
				break;
			case "PlayerIcon":
				IconSet.iconSetScript.ShowIconSet(true);
				break;
			case "BeginButton2":
				// On MAIN, Competitive, Knife and Sniper open the AI panel and other modes go to
				// equipment. EQUIP goes to the map. MAP goes to level select in Zombie mode and
				// otherwise to the UpgradeTj panel. LEVEL shows level info, and RANK and STATISTIC
				// go to equipment.
				switch (GameR.gameState)
				{
					case GameState.MAIN:
						switch (GameR.modeManager.curMode)
						{
							case GameMode.CompetitiveMode:
								AI.aiScript.ShowAIPanel(true);
								break;
							case GameMode.KnifeMode:
								AI.aiScript.ShowAIPanel(true);
								break;
							case GameMode.SniperMode:
								AI.aiScript.ShowAIPanel(true);
								break;
							default:
								Main.mainScript.ShowUI(GameR.gameState, false);
								Equip.equipScript.ShowEquip(true);
								break;
						}
						break;
					case GameState.EQUIP:
						Main.mainScript.ShowUI(GameR.gameState, false);
						Map1.mapScript.ShowMap(true);
						break;
					case GameState.MAP:
						if (GameR.modeManager.curMode == GameMode.ZombieMode)
						{
							Main.mainScript.ShowUI(GameR.gameState, false);
							Level1.level1Script.ShowLevel(true);
						}
						else
						{
							UpgradeTjUI.upgradeTjUIScript.ShowUpgradeTj(true);
						}
						break;
					case GameState.LEVEL:
						LevelInfo.levelInfoUIScript.ShowLevelInfo();
						break;
					case GameState.RANK:
						Main.mainScript.ShowUI(GameR.gameState, false);
						Equip.equipScript.ShowEquip(true);
						break;
					case GameState.STATISTIC:
						Main.mainScript.ShowUI(GameR.gameState, false);
						Equip.equipScript.ShowEquip(true);
						break;
				}
				break;
			case "AddD":
				UpgradeUI.upgradeUIScript.ShowUpgrade(true);
				break;
			default:
				break;
		}
	}
}
