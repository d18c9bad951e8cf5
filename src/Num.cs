/*
 * Turns a number into a row of digit sprites. GetNums splits the number into digits, lowest first,
 * into one shared list. The display methods hide every sprite, then show one sprite for each
 * digit. The sprite list must have at least as many entries as the number has digits.
 */
using System.Collections.Generic;
using UnityEngine;

public class Num{

	private List<int> nums = new List<int>();
	
	//往list文件中添加数字
	private List<int> GetNums(int gold)
	{
		nums.Clear();	//清空数据
		//当个位数已经小于10的时候，停止计算，然后把商装入list中
		while (gold >= 10)
		{
			// The digits are collected lowest first, so 305 gives [5, 0, 3].
			int num=gold%10;
			gold/=10;
			if(num!=0)
			{
				nums.Add(num);	//往数列中添加数字
			}
			else
			{
				nums.Add(0);
			}
		}
	    // This adds the highest digit, which is also the only digit for values 0 to 9.
	    if (gold<10)
		{	
			//最高位加入列表
			nums.Add(gold);
		}
	   return nums;
	}
	
	//改变游戏币的图片信息
	public void NumChangeSpriteGold(List<UISprite> numSprite, int gold)
	{
		for (int i = 0; i < numSprite.Count; i++)  
		{	
			numSprite[i].gameObject.SetActive(false);
		}
		nums = GetNums(gold);
		for (int i = 0; i < nums.Count; i++)
		{
			numSprite[i].gameObject.SetActive(true);
			// The digit is written twice for the sprite name, so digit 7 uses sprite "77".
			numSprite[i].spriteName = nums[i].ToString() + nums[i].ToString();
		}
	}
	
	//等级
	public void NumChangeSpriteRank(UISprite numSprite ,int rank)
	{
		nums =GetNums(rank);
		// nums[0] is the lowest digit, so rank 23 sets the sprite to "3".
		numSprite.spriteName = nums[0].ToString();
		
	}
	//商城中当前游戏币的图像
	public void NumChangeSpriteAffirm(List<UISprite> numSprite, int gold)
	{
		for (int i = 0; i < numSprite.Count; i++)  
		{	
			numSprite[i].gameObject.SetActive(false);
		}
		nums = GetNums(gold);
		for (int i = 0; i < nums.Count; i++)
		{
			numSprite[i].gameObject.SetActive(true);
			// Here the digit takes a "C" suffix instead, so 7 uses sprite "7C".
			numSprite[i].spriteName = nums[i].ToString() + ("C");
		}
	}
}
