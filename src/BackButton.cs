/*
 * Handles the back button by reading the shared GameControl.staList stack. The second-to-last
 * entry is the page to return to, and the last is the page being left. A matching pair of AllUI
 * panels is tweened: reverse shows the target and forward hides the page being left. Then the top
 * entry is popped. Returning to MAIN also reactivates the main-button object found in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 2014.11.12-14.24
/// 屏幕返回按钮脚本
/// Back to the Screen Btn a
/// </summary>
public class BackButton : MonoBehaviour
{
    public Transform backButton;
    public Transform fightButton;

    #region define
    //所有的UI
    public List<Transform> AllUI = new List<Transform>();

    private GameObject main;
    #endregion define

    void Awake()
    {
        // Each BackButton instance pushes MAIN once in Awake, which seeds the stack that UISence
        // and PlayShow index.
        GameControl.staList.Add(UISTATE.MAIN);
        main = GameObject.Find("1MainButton2");
    }

    void OnClick()//返回按钮点击处理事件
    {
        if (fightButton.gameObject.activeSelf)
        {
            fightButton.gameObject.SetActive(false);
        }

        // Needs at least two stack entries. For example, [MAIN, PRE, MAP] returns to PRE:
        // MapToPrepare shows AllUI[1], hides AllUI[2], and the stack becomes [MAIN, PRE]. A state
        // with no case here leaves the stack and panels unchanged.
        switch (GameControl.staList[GameControl.staList.Count - 2])//switch当前页面
        {
            case UISTATE.MAIN:
                // With MAIN as the target, the top entry picks which panel to hide; the
                // main-button object is reactivated whatever that entry was.
                ObjSetActive obj = new ObjSetActive(main.transform);//实例化主页面元素
                if (GameControl.staList[GameControl.staList.Count - 1] == UISTATE.PRE)
                {
                    this.PrepareToMain();
                }
                if (GameControl.staList[GameControl.staList.Count - 1] == UISTATE.MAP)
                {
                    this.MapToMain();
                }
                if (GameControl.staList[GameControl.staList.Count - 1] == UISTATE.GOLD)
                {
                    this.GoldToMain();
                }
                if (GameControl.staList[GameControl.staList.Count - 1] == UISTATE.LUCK)
                {
                    this.LuckToMain();
                }
                if (GameControl.staList[GameControl.staList.Count - 1] == UISTATE.SHOP)
                {
                    this.ShopToMain();
                }
                obj.SetActiveTure();//主页面设为true
                GameControl.staList.RemoveAt(GameControl.staList.Count - 1);//游戏中页面跳转步骤列表去页面跳转步骤
                break;
            #region case装备界面
            case UISTATE.PRE:
                this.MapToPrepare();
                GameControl.staList.RemoveAt(GameControl.staList.Count - 1);
                break;
            #endregion
            #region case地图界面
            case UISTATE.MAP:
                this.LevelToMap();
                GameControl.staList.RemoveAt(GameControl.staList.Count - 1);
                break;
            #endregion
            #region case关卡界面
            case UISTATE.LV:
                this.AISetToLevel();
                GameControl.staList.RemoveAt(GameControl.staList.Count - 1);
                break;
            #endregion

            default:
                break;
        }
    }

    /// <summary>
    /// AllUI layout: 0 main items, 1 prepare, 2 map, 3 level, 4 AI settings, 5 gold, 6 luck, 7
    /// shop, so at least eight entries are needed.
    /// </summary>
    public void PrepareToMain()//从装备界面到主界面的函数
    {
        this.BackButtonFun(0, 1);
    }
    public void MapToPrepare()//从地图界面到装备界面的函数
    {
        this.BackButtonFun(1, 2);
    }
    public void MapToMain()//从地图界面到主界面的函数
    {
        this.BackButtonFun(0, 2);
    }
    public void LevelToMap()
    {
        this.BackButtonFun(2, 3);
    }
    public void AISetToLevel()
    {
        this.BackButtonFun(3, 4);
    }
    public void GoldToMain()
    {
        this.BackButtonFun(0, 5);
    }
    public void LuckToMain()
    {
        this.BackButtonFun(0, 6);
    }
    public void ShopToMain()
    {
        this.BackButtonFun(0, 7);
    }

    /// <summary>
    /// 主页面进入，副页面退出
    /// </summary>
    /// <param name="appearIndex">主页面Item的索引</param>
    /// <param name="hiddenIndex">副页面的索引</param>
    private void BackButtonFun(int appearIndex, int hiddenIndex)//通过索引切换Map Lv AI 面板函数
    {
        TweenChange appear = new Tween(AllUI[appearIndex]);//主界面item实例化tween
        TweenChange hidden = new Tween(AllUI[hiddenIndex]);//副界面3D Panel实例化tween
        appear.PlayReverse();//执行主界面item的tween效果
        hidden.PlayForward();//执行副界面3D Panel的tween效果
    }
}
