using System.Collections.Generic;
using UnityEngine;

public class GoldNumShow : MonoBehaviour {

    //金钱里的每个数字
    public List<UISprite> goldSprite = new List<UISprite>();
    Num num = new Num();
    /// <summary>
    /// The starting amount is a fixed value. It is not read from player data.
    /// </summary>
    int gold = 5017623;//金钱数目

	// Use this for initialization
	void Start () {
        num.NumChangeSpriteGold(goldSprite,gold);
	}
	
    void UpdateGoldNum(int goldAdd)
    {
        // The counter stops once it reaches one hundred million, so the digit sprites never need a
        // ninth digit.
        if (gold + goldAdd < 100000000)//小于1亿，两边数字锁定
        {
            gold += goldAdd;
        }
        num.NumChangeSpriteGold(goldSprite, gold);
    }

	// Update is called once per frame
	void Update () {
        // This adds one coin every frame, so the count rises at the frame rate.
        UpdateGoldNum(1);//每帧都在执行
	}
}
