/*
 * Sign-in panel singleton. ShowSgin(true) stores the current game state, plays the panel tween in
 * reverse to show the panel, and switches to SGIN; ShowSgin(false) plays it forward to hide it.
 * Only the XSprite close button restores the stored state and hides the shared cover, so
 * ShowSgin(false) on its own leaves the state at SGIN.
 */
using System;
using UnityEngine;

public class Sgin : MonoBehaviour
{
    /// <summary>
    /// 签到类的单例
    /// </summary>
    public static Sgin sginScript;
    /// <summary>
    /// 签到面板
    /// </summary>
    public Transform sginObj;
    /// <summary>
    /// 表示签到面板动画显示的组件
    /// </summary>
    private UITweener tween;
    /// <summary>
    /// 保存上一个状态
    /// </summary>
    private GameState preState;

    void Awake()
    {
        sginScript = this;
        tween = sginObj.GetComponent<UITweener>();
    }
    /// <summary>
    /// 显示签到面板
    /// </summary>
    /// <param name="bShow">判断签到面板显示与否的布尔变量</param>
    public void ShowSgin(bool bShow)
    {
        if (bShow)
        {
            preState = GameR.gameState;//保存状态
            tween.PlayReverse();//显示面板
            GameR.SetGameState(GameState.SGIN);//设置状态为显示签到面板状态
        }
        else
        {
            tween.PlayForward();
        }
    }
    /// <summary>
    /// 关闭面板的按钮响应
    /// </summary>
    public void SignBtnResponse()
    {
        String name = BtnClick.btnName;
        switch (name)
        {
            case "XSprite":
                ShowSgin(false);
                Cover.coverScript.ShowCover(false);
                GameR.SetGameState(preState);//恢复上一个状态
                break;
            default:
                break;
        }
    }
}
