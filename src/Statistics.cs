/*
 * Statistics panel singleton with one content page per mode group, chosen by button name. Opening
 * activates the panel, sets the STATISTIC state, selects the first tab and starts Common2's
 * forward move tween. Closing only deactivates it and restores no state. Tab values are read from
 * PlayerRManager.player and GameR.modeManager each time a tab is chosen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 统计面板
/// </summary>
public class Statistics : MonoBehaviour
{
    /// <summary>
    /// 统计类的单例
    /// </summary>
    public static Statistics statisticsScript;
    /// <summary>
    /// 统计面板
    /// </summary>
    public Transform statisticsObj;
    /// <summary>
    /// 放置统计item的列表
    /// </summary>
    public List<GameObject> contents;
    /// <summary>
    /// 展示统计面板动态效果的组件
    /// </summary>
    private UITweener tween;
    /// <summary>
    /// 玩家等级的数值
    /// </summary>
    public UILabel levelV;
    /// <summary>
    /// 玩家胜利次数的数值
    /// </summary>
    public UILabel winV;
    /// <summary>
    /// 玩家失败次数的数值
    /// </summary>
    public UILabel lostV;
    /// <summary>
    /// 玩家击杀次数的数值
    /// </summary>
    public UILabel killsV;
    /// <summary>
    /// 玩家爆头数量的数值
    /// </summary>
    public UILabel headshotsV;
    /// <summary>
    /// 挑战模式玩家存活时间的数值
    /// </summary>
    public UILabel eTime;
    /// <summary>
    /// 挑战模式玩家杀死僵尸数量的数值
    /// </summary>
    public UILabel eKills;
    /// <summary>
    /// 限时模式玩家杀死僵尸数量的数值
    /// </summary>
    public UILabel timeKills;

    void Awake()
    {
        statisticsScript = this;
        tween = statisticsObj.GetComponent<UITweener>();
    }

    /// <summary>
    /// 显示统计面板
    /// </summary>
    /// <param name="bShow">判断显示统计面板与否的布尔变量</param>
    public void ShowStatistics(bool bShow)
    {
        if (bShow)
        {
            statisticsObj.gameObject.SetActive(true);
            GameR.SetGameState(GameState.STATISTIC);
            // Always opens on the first tab, whichever tab was showing when the panel closed.
            ShowStatisticsItem("1Biochemistry");
            Common2.comScript2.TweenMoveForward();
        }
        else
        {
            statisticsObj.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 统计面板按钮的响应函数
    /// </summary>
    public void StatisticsBtnResponse()
    {
        String name = BtnClick.btnName;
        ShowStatisticsItem(name);
    }
    /// <summary>
    /// 根据玩家点击的item按钮来显示对应的面板
    /// </summary>
    /// <param name="btnname">点击按钮的名称</param>
    void ShowStatisticsItem(String btnname)
    {
        switch (btnname)
        {
            // An unknown name matches no case and leaves the current page as it is.
            case "1Biochemistry":
                ShowContent(0);
                levelV.text = "LV" + GameR.modeManager.zombieModeLevel;
                break;
            // Fight, Snipe and Knife share content 1 and the same four labels, filled from the C-,
            // S- and K-prefixed player fields; for example, "3Snipe" shows SWin, SLost, SKills and
            // SHeadShots.
            case "2Fight":
                ShowContent(1);
                winV.text = "" + PlayerRManager.player.CWin;
                lostV.text = "" + PlayerRManager.player.CLost;
                killsV.text = "" + PlayerRManager.player.CKills;
                headshotsV.text = "" + PlayerRManager.player.CHeadShots;
                break;
            case "3Snipe":
                ShowContent(1);
                winV.text = "" + PlayerRManager.player.SWin;
                lostV.text = "" + PlayerRManager.player.SLost;
                killsV.text = "" + PlayerRManager.player.SKills;
                headshotsV.text = "" + PlayerRManager.player.SHeadShots; 
                break;
            case "4Knife":
                ShowContent(1);
                winV.text = "" + PlayerRManager.player.KWin;
                lostV.text = "" + PlayerRManager.player.KLost;
                killsV.text = "" + PlayerRManager.player.KKills;
                headshotsV.text = "" + PlayerRManager.player.KHeadShots;
                break;
            // Challenge uses content 2 and time-limit uses content 3, so contents needs at least
            // four entries.
            case "5Challenge":
                ShowContent(2);
                eKills.text = "" + PlayerRManager.player.EKills;
                eTime.text = "" + PlayerRManager.player.ETime; 
                break;
            case "6TimeOut":
                ShowContent(3);
                timeKills.text = "" + PlayerRManager.player.TimeKills;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 显示统计item的content
    /// </summary>
    /// <param name="index">显示第几个content的下标</param>
    void ShowContent(int index)
    {
        // Every page is hidden first so that only contents[index] is active afterwards; an index
        // outside the list throws after all pages are already hidden.
        for (int i = 0; i < contents.Count; i++)
        {
            contents[i].SetActive(false);
        }
        contents[index].SetActive(true);
    }
}
