/*
 * Picks a random weapon index from WR1 among those whose weapon is not active, or -1 when all of
 * them are.
 */
using System;
using System.Collections;
using UnityEngine;

public class WeaponRecommend
{
	public WeaponRecommend()
	{
		
	}
	public static int[] WR1={1,2,4,5,6,7,9,10,0};
	
	public static ArrayList wrAl=new ArrayList();
	public static int getRecommendWeaponIndex(){
		// The shared list is cleared first so that earlier candidates do not carry over.
		wrAl.Clear();
		
			int wind=getRecommendWeaponIndex(WR1);
			return wind;
		
	}
	
	//返回武器对象 
	//说明武器还没有购买
	//如果购买 就从数组剔除
	//没有就随机
	static int getRecommendWeaponIndex(int[] WR){
		for(int i=0;i<WR.Length;i++){
			WeaponR weapon=GameR.weaponManager.GetWeapon(WR[i]);
			if(!weapon.active){
				wrAl.Add(WR[i]);
			}
		}
		
		if(wrAl.Count>0){
			int r=UnityEngine.Random.Range(0,wrAl.Count);
			return (int)wrAl[r];
		}
		return -1;
	}
}
