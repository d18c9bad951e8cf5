using UnityEngine;

/// <summary>
/// 显示互动框，Email问号按钮
/// </summary>
public class CallEmailInfor : MonoBehaviour
{
    Transform emailInfor;

    // Use this for initialization
    void Start()
    {
        // The panel is found by name once at start and must be active then, otherwise Find returns
        // null.
        emailInfor = GameObject.Find("EmailInforPanel").transform;
    }

    void OnClick()
    {
        EmailInfor.emaiInforScript.ShowEmailInfor(true);
    }
}
