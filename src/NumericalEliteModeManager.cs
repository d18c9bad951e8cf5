/*
 * Hands out fixed and random combat numbers for the wave mode through static getters, keeping no
 * state between calls.
 */
using System;
using UnityEngine;

/// <summary>
///  挑战模式（匪徒和僵尸一波接一波）数值管理类。
/// </summary>
public class NumericalEliteModeManager
{
		//获取生命值。
		public static float geHp()
		{
				return 100;
		}
		
		//匪徒攻击力，每发子弹。
		public static float getAtkG()
		{
				// The int overload of Random.Range excludes its upper bound, so each bullet does
				// 4, 5, 6 or 7 damage.
				return UnityEngine.Random.Range (4,8);
		}
		
		/// <summary>
		/// 僵尸攻击力，随波数和本波僵尸数增加：wave 3, number 5 give 5 + 6 + 2.5 = 13.5.
		/// </summary>
		public static float getAtkZ(int number, int wave)
		{
				return 5 + 2 * wave + 0.5f * number;
		}
		
		public static float getHitRateGangster ()
		{
				return 0.2f;
		}
		
		public static float getHitRateZombie ()
		{
				return 1f;
		}
		
		public static float getAK47AttackTimeInterval ()
		{
				return 0.4f;
		}
		
		public static float getM4AttackTimeInterval ()
		{
				return 0.3f;
		}
}
