/*
 * Holds five lists of price digit sprites. On Start it draws the number 1000000 into the first
 * list through Num.NumChangeSpriteGold.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 显示商品价格
/// </summary>
public class GoldBuyNum : MonoBehaviour
{
    //商品价格精灵
    public List<UISprite> numSprites1 = new List<UISprite>();
    public List<UISprite> numSprites2 = new List<UISprite>();
    public List<UISprite> numSprites3 = new List<UISprite>();
    public List<UISprite> numSprites4 = new List<UISprite>();
    public List<UISprite> numSprites5 = new List<UISprite>();
    Num num = new Num();//显示数字

    // Use this for initialization
    void Start()
    {
        num.NumChangeSpriteGold(numSprites1, 1000000);
    }
}
