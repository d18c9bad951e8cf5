using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// tween的抽象父类
/// </summary>
public abstract class TweenChange
{
    /// <summary>
    /// 单一可执行的对象
    /// </summary>
    public Transform tweenObj;
    /// <summary>
    /// 多个可执行的对象
    /// </summary>
    public List<Transform> tweenObjs;

    /// <summary>
    /// tween组件的正向播放
    /// </summary>
    public abstract void PlayForward();
    /// <summary>
    /// tween组件的反向播放
    /// </summary>
    public abstract void PlayReverse();
    /// <summary>
    /// tween组的正向播放
    /// </summary>
    public abstract void PlayForwards();
    /// <summary>
    /// tween组的反向播放
    /// </summary>
    public abstract void PlayReverses();

    /// <summary>
    /// reset初始化
    /// </summary>
    public abstract void BeginReset();
    /// <summary>
    /// reset初始化
    /// </summary>
    public abstract void BeginResets();
}
