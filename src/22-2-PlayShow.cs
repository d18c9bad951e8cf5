/*
 * Runs the main menu. Seven pages sit in objs: four are opened from the bottom bar and three from
 * the status bar. Opening one fades it in while the others fade out through Tween wrappers. Popup
 * panels in objs2 slide in together with a shared mask. Page switches rewrite the shared
 * GameControl.staList navigation stack, which BackButton and UISence also read, and move the
 * status bar between two layouts through barUpDown. The hidden and appear fields hold the tweens
 * of the latest switch. isFirst makes only the first switch hide the other pages with zero
 * duration. ObjSetActive and MyObj wrap one Transform or a list for plain activation toggling.
 */
using System.Collections.Generic;
using UnityEngine;

#region 传入参数结构体
/// <summary>
/// 传入参数结构体
/// </summary>
public class MyObj
{
    /// <summary>
    /// 指定元素
    /// </summary>
    public Transform obj;
    /// <summary>
    /// 指定元素序列
    /// </summary>
    public List<Transform> objs;

    /// <summary>
    /// Each constructor fills only one of the two fields and leaves the other null, so callers must
    /// use the member that matches the constructor they called.
    /// </summary>
    public MyObj(Transform obj)
    {
        this.obj = obj;
    }
    public MyObj(List<Transform> objs)
    {
        this.objs = objs;
    }
}
#endregion 传入参数结构体

#region 设置显示和隐藏类
/// <summary>
/// 设置显示和隐藏类(元素或元素组)
/// </summary>
public class ObjSetActive
{
    /// <summary>
    /// SetActiveTure and SetActiveFalse need the Transform constructor, and SetActiveTures and
    /// SetActiveFalses need the list constructor; otherwise the field they read is null and the
    /// access throws.
    /// </summary>
    private MyObj myObj;

    public ObjSetActive(Transform obj)
    {
        myObj = new MyObj(obj);
    }
    public ObjSetActive(List<Transform> objs)
    {
        myObj = new MyObj(objs);
    }
    /// <summary>
    /// 显示
    /// </summary>
    public void SetActiveTure()
    {
        myObj.obj.gameObject.SetActive(true);
    }
    /// <summary>
    /// 不显示
    /// </summary>
    public void SetActiveFalse()
    {
        myObj.obj.gameObject.SetActive(false);
    }

    public void SetActiveTures()
    {
        for (int i = 0; i < myObj.objs.Count; i++)
        {
            myObj.objs[i].gameObject.SetActive(true);
        }
    }
    public void SetActiveFalses()
    {
        for (int i = 0; i < myObj.objs.Count; i++)
        {
            myObj.objs[i].gameObject.SetActive(false);
        }
    }
}
#endregion 设置显示和隐藏类

#region 主界面控制脚本
/// <summary>
/// 主界面控制脚本
/// </summary>
public class PlayShow : MonoBehaviour
{
    /// <summary>
    /// Deactivated on every bottom-bar switch in DownButtonShow.
    /// </summary>
    public Transform fight;

    /// <summary>
    /// Overwritten by every switch and popup call; TweenPlay uses the pair stored by the latest
    /// DownButtonShow or UpButtonShow.
    /// </summary>
    protected TweenChange hidden;//隐藏tween类(动效类)
    protected TweenChange appear;//显示tween类(动效类)

    //游戏中的tween组
    public List<Transform> objs = new List<Transform>();//上下切换界面
    /// <summary>
    /// Index 0 is the mask shared by every popup, then 1 settings, 2 email, 3 sign-in, 4 present
    /// and 5 play panel; here forward play shows and reverse hides, the opposite of objs.
    /// </summary>
    public List<Transform> objs2 = new List<Transform>();//设置，邮件
    /// <summary>
    /// Type1ToType2 and Type2ToType1 tune entries 2 and 3, so at least four entries are needed.
    /// </summary>
    public List<Transform> barUpDown = new List<Transform>();//控制状态栏的切换

    protected bool isFirst = true;//判断界面的显示隐藏时，用来动画时间控制

    #region 上下切换
    /// <summary>
    /// 主界面
    /// </summary>
    public void MainShow()
    {
        this.DownButtonShow(0);
    }
    /// <summary>
    /// 关卡
    /// </summary>
    public void CommunityShow()
    {
        this.DownButtonShow(1);
    }
    /// <summary>
    /// 排名
    /// </summary>
    public void RankShow()
    {
        this.DownButtonShow(2);
    }
    /// <summary>
    /// 战绩统计
    /// </summary>
    public void StatisticsShow()
    {
        this.DownButtonShow(3);
    }
    /// <summary>
    /// 底下切换的依据索引
    /// </summary>
    /// <param name="showIndex">切换进来的索引</param>
    private void DownButtonShow(int showIndex)
    {
        // hidden wraps the whole list, including the page that appear is about to show.
        hidden = new Tween(objs);//隐藏元素组
        appear = new Tween(objs[showIndex]);//显示一个元素，全部被隐藏

        ObjSetActive showBtn = new ObjSetActive(fight);//fight的fobj只能是一个元素
        showBtn.SetActiveFalse();//隐藏掉fight主体元素

        // Two or more steps mean a page sits on top of MAIN, as UpButtonShow leaves it. For
        // example, after GoldShow the list is [MAIN, GOLD]: MainShow sees Count 2, calls
        // Type2ToType1, and the list becomes [MAIN].
        if (GameControl.staList.Count >= 2)//判断步骤列表有东西
        {
            this.Type2ToType1();
        }
        GameControl.staList.Clear();//游戏中页面跳转步骤列表去除所有页面跳转步骤
        GameControl.staList.Add(UISTATE.MAIN);//加入主页面

        this.TweenPlay();//执行动效
    }
    /// <summary>
    /// 动效执行（判断于此）
    /// </summary>
    private void TweenPlay()
    {
        // On the first switch every page gets duration 0, then the shown page gets 0.1 s, because
        // it is also one of hidden's pages; later switches give every page, the shown one
        // included, 0.1 s. Each page needs a TweenAlpha.
        if (isFirst)//第一次点击时，隐藏不做渐变
        {
            for (int i = 0; i < hidden.tweenObjs.Count; i++)
            {
                hidden.tweenObjs[i].GetComponent<TweenAlpha>().duration = 0;//消失时渐变时间显示代码，第一次时间设为0
            }
            appear.tweenObj.GetComponent<TweenAlpha>().duration = 0.1f;//主体中只能有一个tween元素
        }
        else
        {
            for (int i = 0; i < hidden.tweenObjs.Count; i++)
            {
                hidden.tweenObjs[i].GetComponent<TweenAlpha>().duration = 0.1f;//消失时渐变时间显示代码
            }
        }
        // Order matters: the chosen page is first told to hide with the rest, and the reverse call
        // after it is what leaves that page visible.
        hidden.PlayForwards();//隐藏元素执行
        appear.PlayReverse();//显示元素执行
        // Cleared after the first run, so only the first switch uses the zero-duration hide.
        isFirst = false;
    }
    #endregion 上下切换

    #region 状态栏上部各个元素的执行切换
    /// <summary>
    /// 状态栏GOLG显示
    /// </summary>
    public void GoldShow()
    {
        this.UpButtonShow(4,UISTATE.GOLD);
    }
    /// <summary>
    /// 状态栏LUCK显示
    /// </summary>
    public void LuckShow()
    {
        this.UpButtonShow(5,UISTATE.LUCK);
    }
    /// <summary>
    /// 状态栏SHOP显示
    /// </summary>
    public void ShopShow()
    {
        this.UpButtonShow(6,UISTATE.SHOP);
    }
    #region Replace Uppart
    /// <summary>
    /// 上部显示时调出来的界面
    /// </summary>
    /// <param name="index">上部界面的编号</param>
    private void UpButtonShow(int index,UISTATE now)
    {
        hidden = new Tween(objs);//隐藏全部元素
        appear = new Tween(objs[index]);//显示一个元素

        //当前为主界面时切换状态栏
        if ((int)GameControl.staList[GameControl.staList.Count - 1] == 0)
        {
            this.Type1ToType2();
        }

        // The result is [MAIN, now]. DownButtonShow's Count >= 2 test and BackButton's Count - 2
        // lookup depend on this shape.
        GameControl.staList.Clear();//游戏中页面跳转步骤列表去除所有页面跳转步骤
        GameControl.staList.Add(UISTATE.MAIN);//加入主界面
        GameControl.staList.Add(now);//再加入进行状态

        this.TweenPlay();//动效执行
    }
    #endregion
    #endregion 状态栏上部各个元素的执行切换

    #region 状态栏下部各个元素的显示与隐藏
    /// <summary>
    /// 显示设置
    /// </summary>
    public void SetShow()
    {
        // Each popup pairs its panel with the mask objs2[0]; only the panel tween is kept in
        // appear or hidden, and the mask tween stays local.
        appear = new Tween(objs2[1]);//设置版
        TweenChange appear2 = new Tween(objs2[0]);//遮罩版

        appear.PlayForward();//显示设置版
        appear2.PlayForward();//在后面显示一个透明遮罩板
    }
    /// <summary>
    /// 设置的隐藏
    /// </summary>
    public void SetOff()
    {
        hidden = new Tween(objs2[1]);//设置版
        TweenChange hidden2 = new Tween(objs2[0]);//遮罩版

        hidden.PlayReverse();//隐藏设置版
        hidden2.PlayReverse();//去遮罩板
    }
    /// <summary>
    /// 邮件的显示
    /// </summary>
    public void EmailShow()
    {
        appear = new Tween(objs2[2]);//邮件版
        TweenChange appear2 = new Tween(objs2[0]);//遮罩版

        appear.PlayForward();
        appear2.PlayForward();
    }
    /// <summary>
    /// 邮件的隐藏
    /// </summary>
    public void EmailOff()
    {
        hidden = new Tween(objs2[2]);//邮件版
        TweenChange hidden2 = new Tween(objs2[0]);//遮罩版

        hidden.PlayReverse();//去邮件版
        hidden2.PlayReverse();//去遮罩板
    }
    /// <summary>
    /// 签到显示
    /// </summary>
    public void SignShow()
    {
        appear = new Tween(objs2[3]);//签到版
        TweenChange appear2 = new Tween(objs2[0]);//遮罩版

        appear.PlayForward();
        appear2.PlayForward();
    }
    /// <summary>
    /// 签到隐藏
    /// </summary>
    public void SignOff()
    {
        hidden = new Tween(objs2[3]);//签到版
        TweenChange hidden2 = new Tween(objs2[0]);//遮罩版

        hidden.PlayReverse();//去签到版
        hidden2.PlayReverse();//去遮罩板
    }
    /// <summary>
    /// 领取显示
    /// </summary>
    public void PresentShow()
    {
        appear = new Tween(objs2[4]);//领取版
        TweenChange appear2 = new Tween(objs2[0]);//遮罩版

        appear.PlayForward();
        appear2.PlayForward();
    }
    /// <summary>
    /// 领取隐藏
    /// </summary>
    public void PresentOff()
    {
        hidden = new Tween(objs2[4]);//领取版
        TweenChange hidden2 = new Tween(objs2[0]);//遮罩版

        hidden.PlayReverse();//去领取版
        hidden2.PlayReverse();//去遮罩板
    }
    /// <summary>
    /// 游戏版的显示
    /// </summary>
    public void PlayIconShow()
    {
        appear = new Tween(objs2[5]);//游戏版
        TweenChange appear2 = new Tween(objs2[0]);//遮罩版

        appear.PlayForward();
        appear2.PlayForward();
    }
    /// <summary>
    /// 游戏版的隐藏
    /// </summary>
    public void PlayIconOff()
    {
        hidden = new Tween(objs2[5]);//游戏版
        TweenChange hidden2 = new Tween(objs2[0]);//遮罩版

        hidden.PlayReverse();//去游戏版
        hidden2.PlayReverse();//去遮罩板
    }
    #endregion 状态栏下部各个元素的显示与隐藏

    #region 状态栏上下部切换
    /// <summary>
    /// 主界面状态栏切换，下面（Type1-state为主界面状态栏）
    /// 变化编辑点：state text charactor
    /// </summary>
    public void Type1ToType2()
    {
        TweenChange barTween = new Tween(barUpDown);//barUpDown中包括state元素的tween
        // Entry 2 starts at once and runs 0.2 s. Entry 3 starts 0.17 s later and runs 0.19 s, so
        // the two overlap by 0.03 s and the switch ends at 0.36 s.
        barTween.tweenObjs[2].GetComponent<UITweener>().delay = 0.0f;
        barTween.tweenObjs[2].GetComponent<UITweener>().duration = 0.2f;
        barTween.tweenObjs[3].GetComponent<UITweener>().delay = 0.17f;
        barTween.tweenObjs[3].GetComponent<UITweener>().duration = 0.19f;
        barTween.PlayForwards();//换到charactor状态栏
        barTween.tweenObjs[2].GetComponent<UITweener>().ResetToBeginning();//state状态位置恢复，渐隐渐现时间为0的时候用的
        barTween.tweenObjs[3].GetComponent<UITweener>().ResetToBeginning();//charactor状态栏，渐隐渐现时间为0的时候用的
    }
    /// <summary>
    /// 上面显示状态栏状态，回去Type1，Type2-state为上下切换状态栏
    /// </summary>
    public void Type2ToType1()
    {
        TweenChange barTween = new Tween(barUpDown);
        // Mirrors Type1ToType2 with entries 2 and 3 swapped, then plays the group in reverse.
        barTween.tweenObjs[3].GetComponent<UITweener>().delay = 0.0f;
        barTween.tweenObjs[3].GetComponent<UITweener>().duration = 0.2f;
        barTween.tweenObjs[2].GetComponent<UITweener>().delay = 0.17f;
        barTween.tweenObjs[2].GetComponent<UITweener>().duration = 0.19f;
        barTween.PlayReverses();//回到state状态栏
    }
    #endregion 状态栏上下部切换

    #region 从Type2转到Type1
    public void BackType2Type1()
    {
        // Reads the second-to-last step, the page being returned to; staList needs at least two
        // entries, or the index is negative and the list throws.
        if ((int)GameControl.staList[GameControl.staList.Count - 2] == 0)//判断返回页面是否为Type1
        {
            this.Type2ToType1();
        }
    }
    #endregion

    public void LoadToGameSence()
    {
        // Application.LoadLevel replaces the current scene with the scene named Game.
        Application.LoadLevel("Game");
    }
}
#endregion 主界面控制脚本
