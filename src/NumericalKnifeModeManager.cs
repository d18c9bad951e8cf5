using System;
using UnityEngine;

public class NumericalKnifeModeManager
{
		public NumericalKnifeModeManager()
		{
		}

		/// <summary>
		/// 获取生命值。
		/// </summary>
		public static float geHp()
		{
				return 100;
		}
		
		/// <summary>
		/// 获取攻击力。
		/// </summary>
		public static float getAtk()
		{	
				// Integer Range excludes the maximum, so attack is 10 to 24.
				return UnityEngine.Random.Range (10,25);
		}

		//获取防御力。
		public static float getDefense()
		{
				return 1;
		}
	
				/// <summary>
				/// Rewards the coins.
				/// </summary>
				/// <returns>The coins.</returns>
				/// <param name="kill">Kill.</param>
				/// <param name="headkill">Headkill.</param>
				/// <param name="ai">Ai.</param>
				public static int rewardCoins (int kill, int headkill, int ai)
				{
			
						// No kills pays nothing; otherwise one coin each, e.g. kill 3 and headkill
						// 1 give 4.
						if (kill + headkill == 0)
								return 0;	

						return kill + headkill;
						
			
	
				}

				/// <summary>
				/// Gets the hit rate.
				/// </summary>
				/// <returns>The hit rate.</returns>
				/// <param name="ai">Ai.</param>
				public static float getHitRate (int ai)
				{
					
								// ai 50 gives 0.4 + 0.1 = 0.5.
								return 0.4f + 0.002f * ai;
						

				}

				public static float getPlayerDefense (int plevel)
				{
			
						return 0f;
		}
	
		public static float getAttackTimeInterval ()
				{
	
						return 0.667f;
		}

				public static float getPlayerAtk (int wpIndex)
				{
			
						return GameR.weaponManager.GetWeapon (wpIndex).attackPower;
	
						
				}
}
