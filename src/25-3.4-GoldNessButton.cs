/*
 * Clicking destroys the object two levels above this button.
 */
using UnityEngine;

/// <summary>
/// 针对Gold界面试用代练提示框右上角点击控制的消息五个脚本
/// </summary>
public class GoldNessButton : MonoBehaviour
{
    void OnClick()
    {
        Destroy(this.transform.parent.parent.gameObject);
    }
}
