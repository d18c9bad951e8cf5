using UnityEngine;

/// <summary>
/// 游戏中的界面操控
/// </summary>
public class GameUI : MonoBehaviour
{
    public Transform AmiPanel;//rotata要显示的界面AmiPanel
    public Transform pausePanel;//PausePanel面板
    public Transform coverPanel;//遮罩面板
    public Transform musicOff;//控制音乐关闭
    public Transform musicOn;//控制音乐打开
    public Transform musicEffectOff;//控制音效关闭
    public Transform musicEffectOn;//控制音效打开


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    ///  按钮响应：响应返回键;执行方法：执行暂停键;
    /// </summary>
    public void CallPausePanel()
    {
        pausePanel.gameObject.SetActive(true);//游戏暂停
        coverPanel.gameObject.SetActive(true);//出现遮罩板
    }
    /// <summary>
    /// 按钮响应：响应继续键;执行方法：执行继续键;
    /// </summary>
    public void SapPausePanel()
    {
        pausePanel.gameObject.SetActive(false);//游戏继续
        coverPanel.gameObject.SetActive(false);//遮罩消失
    }
    /// <summary>
    ///  按钮响应：响应退出键;执行方法：执行退出键;
    /// </summary>
    public void LoadMainUI()
    {
        pausePanel.gameObject.SetActive(false);//PausePanel隐藏
        coverPanel.gameObject.SetActive(false);//遮罩消失
        // The panels are hidden before the scene load, and leaving goes to the "MyUI" scene.
        Application.LoadLevel("MyUI");//去MyUI场景
    }
    /// <summary>
    /// 设置音正
    /// </summary>
    public void SetMusicOn()
    {
        musicOff.gameObject.SetActive(false);//音正关闭消失
        musicOn.gameObject.SetActive(true);//音正开启出现
    }
    /// <summary>
    /// 设置音效
    /// </summary>
    public void SetMusicEffectOn()
    {
        musicEffectOff.gameObject.SetActive(false);//音效关闭消失
        musicEffectOn.gameObject.SetActive(true);//音效开启出现
    }
    /// <summary>
    /// 设置音正
    /// </summary>
    public void SetMusicOff()
    {
        musicOff.gameObject.SetActive(true);//音正关闭出现
        musicOn.gameObject.SetActive(false);//音正开启消失
    }
    /// <summary>
    /// 设置音效
    /// </summary>
    public void SetMusicEffectOff()
    {
        musicEffectOff.gameObject.SetActive(true);//音效关闭出现
        musicEffectOn.gameObject.SetActive(false);//音效开启消失
    }

    /// <summary>
    /// 不用Setting元素中的ami按钮，自定义一套动画 
    /// </summary>
    public void CallAmiPanel()
    {
        AmiPanel.gameObject.SetActive(true);
    }

}
