/*
 * Settings panel singleton. ShowSet opens or closes the panel together with the shared cover; it
 * saves the game state on open and restores it on close. SetBtnResponse dispatches clicks by the
 * static BtnClick.btnName. Each music or effect toggle restarts the tween on the icon being left,
 * and swaps the icon pair only when that tween's onFinished fires. The music toggles also write
 * GameR.bSound.
 */
using System;
using UnityEngine;

public class Set : MonoBehaviour
{
    /// <summary>
    /// set类的单例
    /// </summary>
    public static Set setScript;
    /// <summary>
    /// 设置面板
    /// </summary>
    public Transform setObj;
    /// <summary>
    /// 关闭音乐按钮
    /// </summary>
    public Transform musicOff;
    /// <summary>
    /// 打开音乐按钮
    /// </summary>
    public Transform musicOn;
    /// <summary>
    /// 关闭音效按钮
    /// </summary>
    public Transform effectOff;
    /// <summary>
    /// 打开音效按钮
    /// </summary>
    public Transform effectOn;

    /// <summary>
    /// 给当前状态保存一下的上一个状态
    /// </summary>
    private GameState preState;

    /// <summary>
    /// 单例的赋值
    /// </summary>
    void Awake()
    {
        setScript = this;
        // Hidden in Awake, so the panel appears only through ShowSet(true).
        setObj.gameObject.SetActive(false);
    }
    /// <summary>
    /// 显示设置界面
    /// </summary>
    /// <param name="bShow">判断设置界面显示与否的布尔变量</param>
    public void ShowSet(bool bShow)
    {
        if (bShow)//判断是否要显示设置界面
        {
            Cover.coverScript.ShowCover(true);
            setObj.gameObject.SetActive(true);//显示设置界面
            // Must be saved before SetGameState, or preState would hold SET; closing without a
            // prior open restores the field's default value.
            preState =GameR.gameState;//保存状态
            GameR.SetGameState(GameState.SET);//设置状态
            GameSoundResR.gameSoundRes.PlayPopup();

        }
        else
        {
            setObj.gameObject.SetActive(false);//隐藏设置界面
            Cover.coverScript.ShowCover(false);
            GameR.SetGameState(preState);//恢复状态
            GameSoundResR.gameSoundRes.PlayClose();
        }
    }
    /// <summary>
    /// 设置的所有按钮响应
    /// </summary>
    public void SetBtnResponse()
    {
        String name = BtnClick.btnName;
        switch (name)
        {
            // Button names map to the opposite action: the button that shows music closed turns
            // music on, and the one that shows it open turns it off; the sound buttons work the
            // same way.
            case "MusicClose":
                MusicOn();
                break;
            case "MusicOpen":
                MusicOff();
                break;
            case "SoundClose":
                EffectOn();
                break;
            case "SoundOpen":
                EffectOff();
                break;
            case "XSprite":
                ShowSet(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 关闭背景音乐的按钮
    /// </summary>
    void MusicOn()
    {
        // Resetting before PlayForward makes each press replay the tween from its start instead of
        // continuing from where the last one stopped.
        musicOff.GetComponent<UITweener>().ResetToBeginning();
        EventDelegate eve = new EventDelegate(this, "ShowMusicOn");
        musicOff.GetComponent<UITweener>().PlayForward();
        // The handler is added once, so repeated presses keep one ShowMusicOn callback on the tween.
        EventDelegate.Add(musicOff.GetComponent<UITweener>().onFinished, eve);
        // The flag changes at once, while the visible icons swap only when the tween finishes.
        GameR.bSound = true;
    }
    void ShowMusicOn()
    {
        musicOff.gameObject.SetActive(false);
        musicOn.gameObject.SetActive(true);
    }
    /// <summary>
    /// 打开背景音乐按钮
    /// </summary>
    void MusicOff()
    {
        musicOn.GetComponent<UITweener>().ResetToBeginning();
        EventDelegate eve = new EventDelegate(this, "ShowMusicOff");
        musicOn.GetComponent<UITweener>().PlayForward();
        EventDelegate.Add(musicOn.GetComponent<UITweener>().onFinished, eve);
        GameR.bSound = false;
    }
    void ShowMusicOff()
    {
        musicOff.gameObject.SetActive(true);
        musicOn.gameObject.SetActive(false);
    }
    /// <summary>
    /// 关闭音效的按钮
    /// </summary>
    void EffectOn()
    {
        // The effect toggles only swap icons; unlike the music toggles they write no sound flag.
        effectOff.GetComponent<UITweener>().ResetToBeginning();
        EventDelegate eve = new EventDelegate(this, "ShowEffectOn");
        effectOff.GetComponent<UITweener>().PlayForward();
        EventDelegate.Add(effectOff.GetComponent<UITweener>().onFinished, eve);
    }
    void ShowEffectOn()
    {
        effectOff.gameObject.SetActive(false);
        effectOn.gameObject.SetActive(true);
    }
    /// <summary>
    /// 打开音效的按钮
    /// </summary>
    void EffectOff()
    {
        effectOn.GetComponent<UITweener>().ResetToBeginning();
        EventDelegate eve = new EventDelegate(this, "ShowEffectOff");
        effectOn.GetComponent<UITweener>().PlayForward();
        EventDelegate.Add(effectOn.GetComponent<UITweener>().onFinished, eve);
    }
    void ShowEffectOff()
    {
        effectOff.gameObject.SetActive(true);
        effectOn.gameObject.SetActive(false);
    }
}
