using UnityEngine;

/// <summary>
/// Singleton for the shop panel. It uses the same reverse-to-show tween convention as Sgin.
/// </summary>
public class Shop2 : MonoBehaviour
{
    /// <summary>
    /// 商店类的单例
    /// </summary>
    public static Shop2 shopScript;
    /// <summary>
    /// 商店面板
    /// </summary>
    public Transform shopObj;
    /// <summary>
    /// 商店面板的tween
    /// </summary>
    private UITweener tween;
    /// <summary>
    /// 保存上一个状态
    /// </summary>
    public GameState preState;

    void Awake()
    {
        shopScript = this;
        tween = shopObj.GetComponent<UITweener>();
    }

    /// <summary>
    /// 显示商店面板
    /// </summary>
    /// <param name="bShow">判断商店面板是否显示的变量</param>
    public void ShowShop(bool bShow)
    {
       

        if (bShow)
        {
            // When the shop is reached by going back, the earlier saved state is kept instead of
            // being overwritten with the current one.
            if (!Common2.bBack)
            {
                preState = GameR.gameState;//保存状态
            }
            tween.PlayReverse();//显示面板
            GameR.SetGameState(GameState.SHOP);//设置状态为显示商店面板状态
        }
        else
        {         
            // Hiding leaves the game state unchanged, and preState is public for callers that
            // restore it.
            tween.PlayForward();
        }
    }

    void Update()
    {

    }

}
