using UnityEngine;

/// <summary>
/// 针对Buy界面3D Model 正交矩阵左下角点击控制的消息五个脚本
/// 点击金额按钮后隐藏自身
/// </summary>
public class GoldNeedButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// This hides the button's own object, so it stays hidden until something activates it again.
    /// </summary>
    void OnClick()
    {
        this.gameObject.SetActive(false);
    }
}
