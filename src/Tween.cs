/*
 * Concrete TweenChange that forwards play, reverse and reset calls to the UITweener on each
 * wrapped Transform. The Transform constructor fills only tweenObj and the list constructor only
 * tweenObjs, so single methods need the first and group methods need the second. The list is kept
 * by reference, not copied.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// tween的子类(动画配置tween)
/// </summary>
public class Tween : TweenChange
{
    /// <summary>
    /// 构造
    /// </summary>
    /// <param name="tweenObj"></param>
    public Tween(Transform tweenObj)
    {
        this.tweenObj = tweenObj;
    }
    /// <summary>
    /// 构造
    /// </summary>
    /// <param name="tweenObjs"></param>
    public Tween(List<Transform> tweenObjs)
    {
        this.tweenObjs = tweenObjs;
    }

    /// <summary>
    /// 组件正向播放
    /// </summary>
    public override void PlayForward()
    {
        // GetComponent runs on every call; an object without a UITweener makes this line throw.
        this.tweenObj.GetComponent<UITweener>().PlayForward();
    }
    /// <summary>
    /// 组件反向播放
    /// </summary>
    public override void PlayReverse()
    {
        this.tweenObj.GetComponent<UITweener>().PlayReverse();

    }
    /// <summary>
    /// 组件组正向播放
    /// </summary>
    public override void PlayForwards()
    {
        // Iterates in list order; an empty list does nothing.
        for (int i = 0; i < this.tweenObjs.Count; i++)
        {
            this.tweenObjs[i].GetComponent<UITweener>().PlayForward();
        }
    }
    /// <summary>
    /// 组件组反向播放
    /// </summary>
    public override void PlayReverses()
    {
        for (int i = 0; i < this.tweenObjs.Count; i++)
        {
            this.tweenObjs[i].GetComponent<UITweener>().PlayReverse();
        }
    }
    /// <summary>
    /// tween动画回到起点
    /// </summary>
    public override void BeginReset()
    {
        this.tweenObj.GetComponent<UITweener>().ResetToBeginning();
    }
    /// <summary>
    /// tween动画回到起点
    /// </summary>
    public override void BeginResets()
    {
        for (int i = 0; i < this.tweenObjs.Count; i++)
        {
            this.tweenObjs[i].GetComponent<UITweener>().ResetToBeginning();
        }
    }
}
