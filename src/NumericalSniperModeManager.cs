/*
 * Fixed numbers and formulas for sniper mode. They cover enemy HP, attack and defense, coin
 * rewards per kill, the enemy hit rate from its AI level, the player's attack from the weapon
 * table, and two fixed attack intervals.
 */
using System;
using UnityEngine;

public class NumericalSniperModeManager
{	
	
		public NumericalSniperModeManager()
		{
		}
		
		//获取生命值。
		public static float geHp()
		{		
				return 100;
		}
		
		//获取攻击力。
		public static float getAtk()
		{
				// The int overload of Random.Range excludes its maximum, so attack is a whole
				// number from 45 to 54.
				return UnityEngine.Random.Range (45,55);
		}
		
		//获取防御力。
		public static float getDefense()
		{
				return 1;
		}
		
		//获取奖励金币数。
		public static int rewardCoins (int kill, int headkill,int ai)
		{
			
				if (kill + headkill == 0)
						return 0;
		
				// The ai term multiplies and then divides by the same kill total, so it always
				// adds exactly ai. For kill 2, headkill 1 and ai 10: 14 + 8.4 + 10 + 15 = 47.4,
				// truncated to 47. The zero check above keeps this division from dividing by zero.
				int rCoins =  (int)(kill * 7 + headkill * 7 * 1.2f + ai * (kill + headkill) / (kill +
						headkill) + 5 * (kill + headkill)); 
				
				return rCoins;
			
			
		}
		
		//得到命中率
			public static float getHitRate (int ai)
				{
			
						// An AI level of 50 gives a 0.4 hit rate.
						return 0.2f + 0.004f * ai;
			
				}

		/// <summary>
		/// Gets the player atk.玩家的攻击力。
		/// </summary>
		/// <returns>The player atk.</returns>
		public static float getPlayerAtk (int wpIndex)
		{
			
				return GameR.weaponManager.GetWeapon (wpIndex).attackPower;
			
		}

			/// <summary>
			/// Gets the player defense.玩家的防御力
			/// </summary>
			/// <returns>The player defense.</returns>
			/// <param name="plevel">Plevel.</param>
			public static float getPlayerDefense (int plevel)
				{
			
						return 0f;
				}
	
		public static float getAttackTimeInterval1 ()
				{
			
						return 1.733f;
				}
	
		public static float getAttackTimeInterval2 ()
				{
			
						return 2.133f;
				}
}
