/*
 * Runs the end-of-round screen. When a round ends, ShowGameOver records the end time, lowers the
 * gun out of view on a loss, moves the zombie unlock mark on a win and wears down armor and
 * gloves, then calls ShowQOver four seconds later through Invoke. ShowQOver fills the panel from
 * the static counters of the mode manager that matches the current mode, adds the coin reward,
 * scores stars from the hit ratio, and uses Invoke to show each star and then the continue button.
 * It then adds this round's experience to the player's force progress and starts UpdateDjProcess
 * to animate the bar. Other scripts reach the screen through the static overUIScript, which Start
 * sets.
 */
using UnityEngine;
using System.Collections;

public class OverUI : MonoBehaviour
{
    /// <summary>
    /// Root of the results panel; Start hides it and ShowQOver shows it.
    /// </summary>
    public GameObject qOver;


    public UILabel kills;
    public UILabel headShots;
    public UILabel time;
    public UILabel reward;
    public UILabel bestScore;

    public GameObject levelObj;
    public UILabel level;

    bool btnEnable;

    public TweenPosition continueBtn;

    public UISprite overSprite;

    public GameObject[] stars;

    public UILabel djValue;
    public UISlider djProccess;

    /// <summary>
    /// Start sets this, so other scripts can only reach the screen through it once Start has run.
    /// </summary>
    public static OverUI overUIScript;

    /// <summary>
    /// This round's experience, kept so that UpdateDjProcess can step the bar by a tenth of it.
    /// </summary>
    float exp;
    // Where the experience bar stops: the round's progress before the carry, full on a level-up.
    float djEnd;
    // When the round ended: the stats count play time to here, not to the delayed panel.
    float overTime;

    void Start()
    {
        qOver.SetActive(false);
        overUIScript = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Handles the results panel buttons by reading the clicked name from BtnClick.btnName. Only
    /// "Crouch" does anything: it calls AddYDCount and then loads the UI scene through the progress
    /// screen.
    /// </summary>
    public void ResponseQOverBtn()
    {
        string btnName = BtnClick.btnName;
        if ("Crouch".Equals(btnName))
        {
            GameR.gameManager.AddYDCount();
            ProgressUI.progressUIScript.ShowProgressUIloadUIScene();
        }
    }

    /// <summary>
    /// star1, star2 and star3 are called by name through Invoke from ShowQOver, one second apart.
    /// Each plays the star sound and shows one star.
    /// </summary>
    public void star1()
    {
        GamePlayR.gameSoundResPlay.PlayOutStar();
        stars[0].SetActive(true);
    }

    public void star2()
    {
        GamePlayR.gameSoundResPlay.PlayOutStar();
        stars[1].SetActive(true);
    }

    public void star3()
    {
        GamePlayR.gameSoundResPlay.PlayOutStar();
        stars[2].SetActive(true);
    }

    /// <summary>
    /// Invoked one second after the panel opens; it only writes a log line.
    /// </summary>
    void ShowAds()
    {
      Debug.Log("ShowAdsFromOverUI");
    }

    /// <summary>
    /// Runs four seconds after ShowGameOver through Invoke, so the end sounds and the gun drop play
    /// before the panel covers the scene.
    /// </summary>
    void ShowQOver()
    {
        Invoke("ShowAds", 1);
        QDT.qdt.ShowResult(false,false);
        btnEnable = false;
        GameR.gameManager.ClearAll();
        GameR.gameManager.ClearEffect();
        qOver.SetActive(true);
        // Plays the continue button's tween in reverse, back to its start, so that ShowCBtn can
        // later slide it in from the beginning.
        continueBtn.Play(false);
        if (GameR.gameManager.bWin)
        {
            overSprite.spriteName = "success";
            GamePlayR.gameSoundResPlay.PlayWin();
        }
        else
        {
            overSprite.spriteName = "fail";
            GamePlayR.gameSoundResPlay.PlayLost();
        }
        PlayerR player = null;

        // These feed the experience formula after the switch. A mode that matches no case leaves
        // both at 0 and leaves the labels unchanged.
        int tKills = 0;
        int tHeadShots = 0;

        
        switch (GameR.modeManager.curMode)
        {
            // These three modes read their stats from GangsterQModeManager and differ only in
            // which player record setter they call.
            case GameMode.CompetitiveMode:
            case GameMode.SniperMode:
            case GameMode.KnifeMode:
                tKills = GangsterQModeManager.killedCount;
                tHeadShots = GangsterQModeManager.headshots;

                kills.text = "" + GangsterQModeManager.killedCount;
                headShots.text = "" + GangsterQModeManager.headshots;
                // Play time runs from the mode's start stamp to overTime, not to now, and the cast
                // truncates it. A start of 10.2 and an end of 75.9 show as 65.
                time.text = "" + ((int)(overTime - GangsterQModeManager.playTime));
                bestScore.transform.parent.gameObject.SetActive(false);
                // The reward is cut down to whole coins and added once to the coin total below.
                int tReward = (int)GameManagerR.rewardCoins;
                if (GameR.modeManager.curMode == GameMode.CompetitiveMode)
                {
                    reward.text = "" + tReward;
                    PlayerRManager.player.setCTJ(GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
                }
                else if (GameR.modeManager.curMode == GameMode.SniperMode)
                {
                    reward.text = "" + tReward;
                    PlayerRManager.player.setSTJ(GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
                }
                else if (GameR.modeManager.curMode == GameMode.KnifeMode)
                {
                    reward.text = "" + tReward;
                    PlayerRManager.player.setKTJ(GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
                }

                levelObj.SetActive(false);

                PlayerRManager.player.setCoins(PlayerRManager.player.coins + tReward);

                if (GameR.gameManager.bWin)
                {

                    player = PlayerRManager.player;

                    // Stars come from the hit ratio: above 0.7 gives three, above 0.5 gives two,
                    // and anything else gives one. For example, 14 hits out of 20 shots is exactly
                    // 0.7 and gets two. With no shots the ratio is 0/0, which is NaN, so it fails
                    // both tests and gives one star.
                    float score = (float)player.shoothited / (float)player.shootCount;
                    if (score > 0.7f)
                    {
                        // Each star appears one second after the one before, and the continue
                        // button appears one second after the last star.
                        Invoke("star1", 1);
                        Invoke("star2", 2);
                        Invoke("star3", 3);
                        Invoke("ShowCBtn", 4);
                    }
                    else if (score <= 0.7f && score > 0.5f)
                    {
                        Invoke("star1", 1);
                        Invoke("star2", 2);
                        Invoke("ShowCBtn", 3);
                    }
                    else
                    {
                        Invoke("star1", 1);
                        Invoke("ShowCBtn", 2);
                    }

                }
                else
                {
                    // A loss shows no stars, and the continue button appears after one second.
                    Invoke("ShowCBtn", 1);
                }

                break;
            case GameMode.ZombieMode:
                tKills = ZombieQModeManager.killedCount;
                tHeadShots = ZombieQModeManager.headshots;
                kills.text = "" + ZombieQModeManager.killedCount;
                headShots.text = "" + ZombieQModeManager.headshots;
                time.text = "" + ((int)(overTime - ZombieQModeManager.playTime));
                reward.text = "" + (int)GameManagerR.rewardCoins;
                levelObj.SetActive(true);
                bestScore.transform.parent.gameObject.SetActive(false);
                player = PlayerRManager.player;
                

                player.setCoins(player.coins + (int)GameManagerR.rewardCoins);

                // This label is set before curSelectLevel moves on below, so it shows the level
                // that was just played.
                level.text = "" + ZombieQModeManager.curSelectLevel;

                if (GameR.gameManager.bWin)
                {
                   
                    float score = (float)player.shoothited / (float)player.shootCount;

                    Debug.Log(player.shoothited);

                    Debug.Log(player.shootCount);

                    int stars = 0;

                    Debug.Log("score:" + score);
                    if (score > 0.7f)
                    {
                        stars = 3;
                        Invoke("star1", 1);
                        Invoke("star2", 2);
                        Invoke("star3", 3);
                        Invoke("ShowCBtn", 4);
                    }
                    else if (score <= 0.7f && score > 0.5f)
                    {
                        stars = 2;
                        Invoke("star1", 1);
                        Invoke("star2", 2);
                        Invoke("ShowCBtn", 3);
                    }
                    else
                    {
                        stars = 1;
                        Invoke("star1", 1);
                        Invoke("ShowCBtn", 2);
                    }

                    // The new star count is saved only when it beats the saved one, so replaying a
                    // level never lowers it.
                    int tStars = GameR.modeManager.getStars(ZombieQModeManager.curSelectLevel);

                    if (stars > tStars)
                    {
                        GameR.modeManager.setStars(ZombieQModeManager.curSelectLevel, stars);
                    }

                    // Moves the selected level on to the next one. ShowGameOver has already called
                    // SetZombieModeLevel using the value from before this step.
                    ZombieQModeManager.curSelectLevel++;

                }
                else
                {
                    Invoke("ShowCBtn", 1);
                }

                break;
            case GameMode.EliteMode:

                tKills = EliteQModeManager.killedCount;
                tHeadShots = EliteQModeManager.headshots;
                kills.text = "" + EliteQModeManager.killedCount;
                headShots.text = "" + EliteQModeManager.headshots;
                time.text = "" + ((int)(overTime - EliteQModeManager.playTime));
                reward.text = "" + (int)GameManagerR.rewardCoins;
                levelObj.SetActive(false);
                PlayerRManager.player.setCoins(PlayerRManager.player.coins + (int)GameManagerR.rewardCoins);
                // Records the result together with the play time. The best-score line below reads
                // EKills and ETime after this call, so it includes this round.
                PlayerRManager.player.setETJ(GameR.gameManager.bWin, EliteQModeManager.killedCount, EliteQModeManager.headshots, (int)(overTime - EliteQModeManager.playTime));
                bestScore.transform.parent.gameObject.SetActive(true);
                bestScore.text = "Kills : " + PlayerRManager.player.EKills + " Time : " + PlayerRManager.player.ETime;

                Invoke("ShowCBtn", 1);
                break;

            case GameMode.TimeMode:

                tKills = TimeModeManager.killedCount;
                tHeadShots = TimeModeManager.headshots;

                kills.text = "" + TimeModeManager.killedCount;
                headShots.text = "" + TimeModeManager.headshots;
                time.text = "" + ((int)(overTime - TimeModeManager.playTime));
                reward.text = "" + (int)GameManagerR.rewardCoins;
                levelObj.SetActive(false);
                PlayerRManager.player.setCoins(PlayerRManager.player.coins + (int)GameManagerR.rewardCoins);
                // Only the kill count is passed. The best-score line reads TimeKills after this
                // update.
                PlayerRManager.player.setTimeTJ(TimeModeManager.killedCount);
                bestScore.transform.parent.gameObject.SetActive(true);
                bestScore.text = "Kills : " + PlayerRManager.player.TimeKills;

                Invoke("ShowCBtn", 1);

                break;
        }

        // Experience comes from this round's kills and headshots and the player's current force
        // level.
        exp = NumericalExp.getExp(tKills, tHeadShots, PlayerRManager.player.force);
        // The bar starts at the saved progress, before this round's experience is added.
        djProccess.value = PlayerRManager.player.forceProcess;
        
        PlayerRManager.player.setForceProcess(PlayerRManager.player.forceProcess + exp);
        djEnd = Mathf.Min(1f, PlayerRManager.player.forceProcess);
        // Progress of 1 or more raises force by exactly one and carries what is past 1 into the
        // next level.
        if (PlayerRManager.player.forceProcess >= 1)
        {
            // For example, progress 0.8 plus 0.5 experience makes 1.3. djEnd becomes 1, force
            // rises by one and 0.3 is kept, so the bar animates from 0.8 up to 1.
            PlayerRManager.player.setForce(PlayerRManager.player.force + 1);
            PlayerRManager.player.setForceProcess(PlayerRManager.player.forceProcess - 1);
        }
        // Shows the force level after any level-up.
        djValue.text = "" + PlayerRManager.player.force;
        PlayUI.playUIScript.ShowPlay(false);

        // If exp is 0, djEnd equals the starting value, so the coroutine takes one step and then
        // stops.
        StartCoroutine(UpdateDjProcess());

    }

    /// <summary>
    /// Steps the bar by a tenth of this round's experience every 0.1 s until it reaches djEnd,
    /// about one second in all.
    /// </summary>
    IEnumerator UpdateDjProcess()
    {

        // Each call makes one step. After the wait it starts a new coroutine instead of looping.
        // The last step can pass djEnd by up to a tenth of exp.
        djProccess.value += exp * 0.1f;

        yield return new WaitForSeconds(0.1f);

        if (djProccess.value < djEnd)
        {
            StartCoroutine(UpdateDjProcess());
        }
    }

    void EnableBtn()
    {
        btnEnable = true;
    }

    /// <summary>
    /// Marks the end of a round. It records overTime first, so the stats shown four seconds later
    /// count play time only up to this moment.
    /// </summary>
    public void ShowGameOver()
    {
        overTime = Time.time;
        if (!GameR.gameManager.bWin)
        {
            // On a loss the gun sinks 0.6 units over two seconds through a TweenPosition added
            // here. This needs a GameObject tagged Player that carries a PlayerRManager.
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            GameObject gun = player.GetComponent<PlayerRManager>().gunObject;
            TweenPosition t = gun.AddComponent<TweenPosition>();
            t.duration = 2;
            t.from = gun.transform.localPosition;

            Vector3 v = t.from;
            v.y -= 0.6f;
            t.to = v;
            t.Play(true);
        }

        GameR.SetGameState(GameState.QGAMEOVER);

        if (GameR.gameManager.bWin)
        {
            if (GameR.modeManager.curMode == GameMode.ZombieMode)
            {
                // Passes curSelectLevel + 1 to SetZombieModeLevel only when the level just won is
                // at or past zombieModeLevel, so replaying an earlier level leaves the mark alone.
                // This reads the level before ShowQOver moves curSelectLevel on.
                if (ZombieQModeManager.curSelectLevel >= GameR.modeManager.zombieModeLevel)
                {
                    GameR.modeManager.SetZombieModeLevel(ZombieQModeManager.curSelectLevel + 1);
                }
            }

            GamePlayR.gameSoundResPlay.PlayWin1();
            QDT.qdt.ShowResult(true,true);
        }
        else
        {
            GamePlayR.gameSoundResPlay.PlayLost1();
            QDT.qdt.ShowResult(true,false);
        }


        // Each finished round costs one point of durability on the equipped armor and gloves. When
        // durability reaches zero, one item is used up and the next starts at full durability.
        // Slots with no items are skipped.
        PropR armor = GameR.propManager.getCurSelectedArmor();
        if (armor.getCount() > 0)
        {
            armor.setDamage(armor.getDamage() - 1, false);
            if (armor.getDamage() <= 0)
            {
                armor.setCount(armor.getCount() - 1, false);
                armor.setDamage(armor.fullDamage, false);
            }
            Debug.Log("armor.getDamage():" + armor.getDamage());
        }

        PropR gloves = GameR.propManager.getCurSelectedGloves();
        if (gloves.getCount() > 0)
        {
            gloves.setDamage(gloves.getDamage() - 1, false);
            if (gloves.getDamage() <= 0)
            {
                gloves.setCount(gloves.getCount() - 1, false);
                gloves.setDamage(gloves.fullDamage, false);
            }
            Debug.Log("gloves.getDamage():" + gloves.getDamage());
        }
        // The results panel follows after four seconds, giving the sounds and the gun drop time to
        // play.
        Invoke("ShowQOver", 4);
    }

    /// <summary>
    /// Replays the continue button's tween from its start and plays the continue sound. ShowQOver
    /// schedules this after the stars.
    /// </summary>
    void ShowCBtn()
    {
        continueBtn.ResetToBeginning();
        continueBtn.PlayForward();
        GamePlayR.gameSoundResPlay.PlayContinue();
    }
}
