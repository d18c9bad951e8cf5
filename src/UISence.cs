/*
 * Every frame, the top entry of GameControl.staList picks a header title from UIString and writes
 * it to PanelShow. MAIN, and any state without a case, leave the label as it was.
 */
using UnityEngine;

/// <summary>
/// 精灵脚本，UI界面切换的显示脚本控制
/// </summary>
public class UISence : MonoBehaviour
{
    public UILabel PanelShow;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // staList must hold at least one entry before the first Update, or Count - 1 is negative
        // and the index throws; the text is reassigned every frame even when it is unchanged.
        switch (GameControl.staList[GameControl.staList.Count - 1])//获取页面跳转步骤列表最后一项，判断他动态的显示主要字符
        {
            #region
            case UISTATE.MAIN:
                break;
            #endregion
            #region
            case UISTATE.PRE:
                PanelShow.text = UIString.PreName;
                break;
            #endregion
            #region
            case UISTATE.MAP:
                PanelShow.text = UIString.MapName;
                break;
            #endregion
            #region
            case UISTATE.LV:
                PanelShow.text = UIString.LvName;
                break;
            #endregion
            #region
            case UISTATE.AI:
                PanelShow.text = UIString.AIName;
                break;
            #endregion
            #region
            case UISTATE.GOLD:
                PanelShow.text = UIString.GoldName;
                break;
            #endregion
            #region
            case UISTATE.LUCK:
                PanelShow.text = UIString.LuckName;
                break;
            #endregion
            #region
            case UISTATE.SHOP:
                PanelShow.text = UIString.ShopName;
                break;
            #endregion
            default:
                break;
        }
    }
}
