using System;
using UnityEngine;

/// <summary>
///  机关枪数值管理类。
/// </summary>
public class NumericalZombieModeManager
{
		public NumericalZombieModeManager()
		{
		
		}
		
		/// <summary>
		/// 获取生命值。
		/// </summary>
		/// <param name="level">关卡数</param>
		/// <param name="zmb">僵尸类型</param>
		public static float getHp(int level,ZMB zmb)
		{		
		
		
				// HP stops growing at level 20; attack below has no cap.
				if (level >= 20)
						level = 20;
		
		
				float hp = 0f;
				
				switch (zmb) {
				case ZMB.Zombie:
						// 33 per level, e.g. level 5 gives 165; level 0 or an unlisted type gives
						// 0.
						hp = 30 * (level + 0.1f * level);
						break;
				case ZMB.MediumBoss:
						hp = 60 * (level + 0.1f * level);
						break;
				case ZMB.Boss:
						hp = 1000 * (level + 0.1f * level);
						break;
			
				}
		
				// Only true at the cap; float Range is inclusive, so a 660 base becomes 528 to
				// 792.
				if (level >= 20)
						hp = UnityEngine.Random.Range (0.8f * hp, 1.2f * hp);
		

			
		
				return hp;
		}

		/// <summary>
		/// 击打僵尸后，玩家获得的金币数量
		/// </summary>
		/// <param name="hitedCount"></param>
		/// <returns></returns>
		public static float rewardCoins(int hitedCount)
		{
				WeaponR curWeapon = GameR.weaponManager.GetCurSelectWeapon ();

				GUNS curGun = (GUNS)GameR.weaponManager.getCurSelectedGun ();

				// A bomb pays a flat 10 before any per-bullet pricing.
				if (curGun == GUNS.BOMB)
						return 10;


				// The return type is float, so 0.2 is not truncated like the gun branch.
				if (GameR.weaponManager.isKnife ((int)curGun))
						return 0.2f;

				Debug.Log ("hitedCount:" + hitedCount);
				Debug.Log ("PRICE:" + ((float)curWeapon.clipPrice / (float)curWeapon.bulletsPerClip));
				float rewards=0;
				// clipPrice 30, 30 bullets and 10 hits give 13 here and 20 in other modes, then
				// truncated.
				if (GameR.modeManager.curMode == GameMode.ZombieMode)
						rewards = ((float)curWeapon.clipPrice / (float)curWeapon.bulletsPerClip * hitedCount )*1.3f;
				else
						rewards = ((float)curWeapon.clipPrice / (float)curWeapon.bulletsPerClip * hitedCount )*2.0f;


				Debug.Log ("rewardCoins:" + rewards);
				return (int)rewards;
		}

		/// <summary>
		/// 获取攻击力。
		/// </summary>
		/// <param name="level">关卡数</param>
		/// <param name="zmb">僵尸类型</param>
		public static float getAtk(int level,ZMB zmb)
		{		
				// Levels 2 and below hit for 1 whatever the type.
				if (level <= 2)
						return 1f;
		

				float atk = 0f;
			
				switch( zmb)
				{ 
				case ZMB.Zombie:
						// 1.8 per level, e.g. level 10 gives 18; both boss types give 3.6 per
						// level.
						atk = (3 * (level  + 0.2f * level ) / 2);
						break;
				case ZMB.MediumBoss:
						atk =  (6 * (level + 0.2f * level) / 2);
						break;		
				case ZMB.Boss:
						atk = (6 * (level + 0.2f * level) / 2);
						break;				
				}
				
				return atk;
				
				
		}


		/// <summary>
		/// Gets the enemy count un boss.
		/// </summary>
		public static int getEnemyCountUnBoss (int level)
		{
	
				// From level 3 the count rises by 3 every three levels within each 20-level cycle:
				// level 5 gives 6, level 19 gives 21, level 20 wraps to 3.
				if (level <= 2)
						return 1;
		 
				//除以20的余数。
				level %= 20;

				//普通僵尸数 = 每三关递增3个
				int count = ((level - 1) / 3) * 3 + 3;

		
				return count;
				
		}
		
		/// <summary>
		/// Gets the enemy count medium boss.
		/// </summary>
		public static int getEnemyCountMediumBoss (int level)
		{
				if (level <= 2)
						return 1;
		 
				level %= 20;
		
				int count = ((level - 1) / 3) * 3 + 3;
		
				return count;
		}
		
		/// <summary>
		/// Gets the enemy count boss.
		/// </summary>
		public static int getEnemyCountBoss (int level)
		{
		
				// Two bosses on every tenth level, one otherwise.
				int l = level % 10;
		
	
				switch (l) {
				case 0:
						return 2;

				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:		
				case 7:
				case 8:
				case 9:
						return 1;

				default:
						return 1;
				}
		}
		
		/// <summary>
		/// Gets the coins needed to upgrade.
		/// </summary>
		/// <returns>The coins.</returns>
		/// <param name="plevel">Plevel.</param>
		public static int needCoinsUpgrade (int plevel)
		{
	

			
					// plevel 5 gives (55 + 30) × 1.2 = 102.
					int needCoins = (int)((5 + plevel * 6 + 50) * 1.2f);

			
				return needCoins;
		}
	
		public static float getHitRate ()
		{
			
				return 1f;
		}
		
		public static int getZombieCount (int wave, ZMB zmb, int level)
		{

			
		
			
				switch (zmb) {
				case ZMB.Zombie:					
						// Integer Range excludes the maximum: 3 to 5 zombies, 4 to 5 medium
						// bosses, 3 to 4 bosses.
						return UnityEngine.Random.Range (3, 6);
					
				case ZMB.MediumBoss:					
						return UnityEngine.Random.Range (4, 6); 
					
				case ZMB.Boss:					
						return UnityEngine.Random.Range (3, 5); 
				}
			
				return 1;
		
		}
		
		/// <summary>
		/// 得到机关枪模式下，玩家的攻击力。
		/// </summary>
		/// <returns>The player atk.</returns>
		public static float getPlayerAtk (int wpIndex)
		{
			
				return GameR.weaponManager.GetWeapon (wpIndex).attackPower;
			
		}

		/// <summary>
		/// 得到当前关卡的类型。
		/// </summary>
		/// <returns>The zombie type.</returns>
		public static int getZombieType (int level, int tCount)
		{
			
			
				// Level 1 maps to 0 and types repeat every tCount levels; tCount 0 throws
				// DivideByZeroException.
				int t = (level - 1) % tCount;
			
			
				return t;
			
		}
		
		/// <summary>
		/// 获取中等Boss类型。
		/// </summary>
		/// <returns>The medium boss.</returns>
		/// <param name="level">Level.</param>
		/// <param name="tCount">T count.</param>
		public static int getMediumBoss (int level, int tCount)
		{
				int t = (level - 1) % tCount;
			
		
				return t;
		}
		
		/// <summary>
		/// 得到Boss类型。
		/// </summary>
		/// <returns>The boss.</returns>
		/// <param name="level">Level.</param>
		/// <param name="tCount">T count.</param>
		public static int getBoss (int level, int tCount)
		{
				int t = (level - 1) % tCount; 
		
		
				return t;
		}

		/// <summary>
		/// Gets the player defense.
		/// </summary>
		/// <returns>The player defense.</returns>
		/// <param name="plevel">Plevel.</param>
		public static float getPlayerDefense (int plevel, int curlevel)
		{
			
				// Keeps the division by plevel below from running with zero.
				if (plevel == 0)
						return 0f;
					
				Debug.Log ("Player Defense:" + (7 * (plevel * 0.2f + plevel) * 5 * (curlevel * 1.0f / plevel)));
				// Base is 42 per plevel; above curlevel it becomes 42 × curlevel, e.g. plevel 5 at
				// curlevel 3 gives 126.
				if (plevel > curlevel)
						return 7 * (plevel * 0.2f + plevel) * 5 * (curlevel * 1.0f / plevel);
				else
						return 7 * (plevel * 0.2f + plevel) * 5;
			
		}
		
}
