/*
 * Upgrade panel that fills a progress slider while the upgrade button is held. Each step costs one
 * fiftieth of the next level's total price and adds 0.02 to the slider, and a full slider raises
 * the level. Opening saves the game state and switches to UPGRADEDEFENSE, which Update requires.
 * Closing through XSprite restores the state and saves partial progress to levelUpgrade;
 * ShowUpgrade2 reads that value back into the slider.
 */
using System;
using UnityEngine;

/// <summary>
/// 升级界面视觉效果
/// </summary>
public class UpgradeUI : MonoBehaviour {

    //升级界面
    public GameObject upgradeUI;
    public UILabel leftDefenseV;
    public UILabel rightDefenseV;
    public UISlider defenseSlider;

    /// <summary>
    /// 需要的金钱数量
    /// </summary>
    public UILabel needCoins;
    
    public UILabel nd;
    public static UpgradeUI upgradeUIScript;

    /// <summary>
    /// The minimum gap in seconds between two paid steps while the button is held; preTime holds
    /// the time of the last step.
    /// </summary>
    float intervalTime = 0.01f;
    float preTime;

    GameState preState;

    public static string f = "Jk";

	// Use this for initialization
	void Start () {
        upgradeUIScript = this;
        upgradeUI.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {    
        if(UpgradeBtnClick.bUpgradeBtnPressed && GameR.gameState == GameState.UPGRADEDEFENSE)
        {
            UpgradeBtnOnPress();
        }
       
	}

    public void QUpgradeDefenseBtnResponse()
    {
        String name = BtnClick.btnName;
        if ("XSprite".Equals(name))
        {
            GameR.SetGameState(preState);
            PlayerRManager.player.setLevelUpgrade(defenseSlider.value);
            Common1.comScript1.UpdateCommon1();
            ShowUpgrade(false);            
        }
    }

    public void UpgradeBtnOnPress()
    {
        if(Time.time - preTime > intervalTime)
        {
            int needCoinTotal = NumericalZombieModeManager.needCoinsUpgrade(PlayerRManager.player.level + 1);
            Debug.Log("Upgrade Need Total Coins:" + needCoinTotal);
            // This is integer division: a total of 5000 costs 100 per step, and fifty 0.02 steps
            // fill the bar. Any remainder of the division is not charged.
            int sliderNeedCoins = needCoinTotal/50;
            int nowCoins = PlayerRManager.player.coins - sliderNeedCoins;
            // Coins must stay above zero after paying. With 250 coins and a step of 100, the step
            // goes through and leaves 150; with exactly 100 it is refused with the noCoins
            // message, and the slider does not move.
            if(nowCoins <= 0)
            {
                ShowMessage.msg.showMsg(GameStringR.noCoins);
                return;
            }
            PlayerRManager.player.setCoins(nowCoins);
            defenseSlider.value += 0.02f;
            // On a full bar the level rises, stored progress resets, ShowUpgrade2 redraws the
            // labels for the new level, and the slider is set to zero.
            if(defenseSlider.value >= 1)
            {
                ShowMessage.msg.showMsg(GameStringR.upgradeSuccess.Replace("$", "" + (PlayerRManager.player.level + 1)));
                PlayerRManager.player.setLevel(PlayerRManager.player.level + 1);
                PlayerRManager.player.setLevelUpgrade(0);
                ShowUpgrade2();

                GameR.gameSoundRes.PlayUpgrade();

                defenseSlider.value = 0;



            }

            // "$" becomes the next level and "c" becomes the remaining price, total × (1 − slider)
            // truncated to int; for example, 5000 at 0.5 shows 2500.
            nd.text = GameStringR.upgradeLevelNeedCoins.Replace("$", 
                ""+(PlayerRManager.player.level + 1)).Replace("c",""+(int)(needCoinTotal * (1 - defenseSlider.value)));
            needCoins.text =""+ (int)(needCoinTotal * (1 - defenseSlider.value));

            Debug.Log("ncs:" + needCoinTotal);
            Debug.Log("defenseSlider:" + (1 - defenseSlider.value));
            preTime = Time.time;

            GameR.gameSoundRes.PlayUpgrading();
        }  
        

    }
    public TweenScale ts;
    public ParticleSystem[] upgradePS;
    public UILabel tjUpgradeTo;

    /// <summary>
    /// 显示升级面板
    /// </summary>
    /// <param name="bShow">是否显示的变量</param>
    public void ShowUpgrade(bool bShow)
    {
        if(bShow)
        {
            Cover.coverScript.ShowCover(true);

            ts.ResetToBeginning();
            ts.Play();
            // Stored before switching to UPGRADEDEFENSE so the close button can return to the
            // earlier state.
            preState = GameR.gameState;
            upgradeUI.SetActive(true);
            GameR.SetGameState(GameState.UPGRADEDEFENSE);
            ShowUpgrade2();            
        }
        else
        {
            upgradeUI.SetActive(false);
            Cover.coverScript.ShowCover(false);
        }
    }
    /// <summary>
    /// 执行升级面板视觉动画效果
    /// </summary>
    void ShowUpgrade2()
    {
        leftDefenseV.text = "" + PlayerRManager.player.level;
        rightDefenseV.text = "" + (PlayerRManager.player.level + 1);
        defenseSlider.value = PlayerRManager.player.levelUpgrade;
        int ncs = NumericalZombieModeManager.needCoinsUpgrade(PlayerRManager.player.level + 1);//升级总共的钱
        needCoins.text = "" + (int)(ncs * (1 - defenseSlider.value));
        nd.text = GameStringR.upgradeLevelNeedCoins.Replace("$", "" + (PlayerRManager.player.level + 1)).
            Replace("c", "" + (int)(ncs * (1 - defenseSlider.value)));
        tjUpgradeTo.text = GameStringR.tjUpgradeTo.Replace("$",""+GameR.modeManager.zombieModeLevel);




    }

    /// <summary>
    /// 点击升级界面外面时的响应
    /// </summary>
    public void ClickOut()
    {
        Debug.Log("ClickOut");
    }
}
