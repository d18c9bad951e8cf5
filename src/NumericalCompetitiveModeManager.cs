using System;
using UnityEngine;

/// <summary>
///  对战模式（AK47/M4 匪徒）数值管理类。
/// </summary>
public class NumericalCompetitiveModeManager
{
		//获取生命值。
		public static float geHp()
		{
				return 100;
		}
		
		//获取攻击力，每发子弹。
		public static float getAtk()
		{
				// Integer Range excludes the maximum, so attack is 3 to 7.
				return UnityEngine.Random.Range (3,8);
		}
		
		//获取防御力。
		public static float getDefense()
		{
				return 1;
		}
		
		//获取奖励金币数。
		public static int rewardCoins (int kill, int headkill, int ai)
		{
				if (kill + headkill == 0)
						return 0;
		
				// kill 2, headkill 1, ai 50 give 10 + 6 + 5 + 15 = 36.
				return (int)(kill * 5 + headkill * 5 * 1.2f + ai * 0.1f + 5 * (kill + headkill));
		}
		
		//得到命中率，ai 0..100 给 0.1..0.4
		public static float getHitRate (int ai)
		{
				return 0.1f + 0.003f * ai;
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
