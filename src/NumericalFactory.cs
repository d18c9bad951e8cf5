/*
 * Sets the combat stats of an enemy from the numbers for the current game mode.
 * EquipZombieNumerical branches on the active mode. In zombie mode it casts the role to ZombieQ
 * and uses level-based HP and attack. In competitive, knife and sniper modes it casts to GangsterQ
 * and takes attack, defense, HP, attack interval, AI level and hit rate from that mode's manager.
 * EquipZombieEliteModeNumerical chooses the cast by the bZombie flag and passes number and wave to
 * the zombie attack formula. A role whose type does not match the chosen branch makes the cast
 * throw InvalidCastException.
 */
using UnityEngine;

public class NumericalFactory {

		/// <summary>
		/// 创建装备僵尸的数值。
		/// </summary>
		/// <param name="role">Role.</param>
		/// <param name="bZombie">If set to <c>true</c> b zombie.</param>
		public static void EquipZombieNumerical(RoleImp role,bool bZombie) 
		{

				// A mode with no case here leaves the role's stats unchanged.
				switch (GameR.modeManager.curMode) {

				case GameMode.ZombieMode:
					
						ZombieQ zombie = (ZombieQ)role;
						bool bBoss = zombie.GetZType () == ZType.Boss ? true : false;
					
						//机关枪模式下的僵尸数值。
						// HP is drawn once, so each zombie starts at its full HP (random from level 20).
						float hp = NumericalZombieModeManager.getHp (ZombieQModeManager.curSelectLevel, zombie.GetZmb ());
						zombie.SetBlood (hp);
						zombie.SetFullBlood(hp); 
						zombie.SetDefense (1f);
						zombie.SetAttackforce (NumericalZombieModeManager.getAtk(ZombieQModeManager.curSelectLevel,zombie.GetZmb()));
						zombie.SetAttackTimeInterval (1);
						zombie.SetHitPlayRandom (NumericalZombieModeManager.getHitRate());
						break;
				case GameMode.CompetitiveMode:

					//创建竞技模式下匪徒的数值。
					GangsterQ gangster = (GangsterQ)role;
					gangster.SetAttackforce (NumericalCompetitiveModeManager.getAtk ());
					gangster.SetDefense (NumericalCompetitiveModeManager.getDefense ());
					gangster.SetBlood (NumericalCompetitiveModeManager.geHp ());
					// Only AK47 gangsters get the AK47 interval, and every other gun type gets the
					// M4 one.
					if (gangster.gtType == GType.GTAK47)
			                gangster.SetAttackTimeInterval (NumericalCompetitiveModeManager.getAK47AttackTimeInterval ());
					else
						gangster.SetAttackTimeInterval (NumericalCompetitiveModeManager.getM4AttackTimeInterval ());

					// The AI level must be set before the hit rate, because the next call reads
					// gangster.roleAi; in the other order the rate would come from the role's
					// previous AI value.
					gangster.SetRoleAi (GameR.modeManager.GetEnemeyAI ());
					gangster.SetHitPlayRandom (NumericalCompetitiveModeManager.getHitRate (gangster.roleAi));
					Debug.Log ("gangster.hitPlayRandom:" + gangster.hitPlayRandom);
					Debug.Log ("rewardCoins:" + NumericalCompetitiveModeManager.rewardCoins(0, 0,gangster.roleAi));
				
					break;
				case GameMode.KnifeMode:
					GangsterQ gangster1 = (GangsterQ)role;

					//创建近战模式下匪徒的数值。
					gangster1.SetAttackforce (NumericalKnifeModeManager.getAtk ());
					gangster1.SetDefense (NumericalKnifeModeManager.getDefense ());
					gangster1.SetBlood (NumericalKnifeModeManager.geHp ());
					gangster1.SetAttackTimeInterval (NumericalKnifeModeManager.getAttackTimeInterval ());
					gangster1.SetRoleAi (GameR.modeManager.GetEnemeyAI ());
					// This asks the mode manager for the AI level again instead of reading roleAi.
					// In knife mode the rate is 0.4 + 0.002 × ai, so an AI of 50 gives 0.5.
					gangster1.SetHitPlayRandom (NumericalKnifeModeManager.getHitRate (GameR.modeManager.GetEnemeyAI ()));

					break;
				case GameMode.SniperMode:
					//创建狙击模式下匪徒的数值。
					GangsterQ gangster2 = (GangsterQ)role;
					
					gangster2.SetAttackforce (NumericalSniperModeManager.getAtk ());
					gangster2.SetDefense (NumericalSniperModeManager.getDefense ());
					gangster2.SetBlood (NumericalSniperModeManager.geHp ());
					gangster2.SetAttackTimeInterval (NumericalSniperModeManager.getAttackTimeInterval1 ());
					gangster2.SetRoleAi (GameR.modeManager.GetEnemeyAI ());
					gangster2.SetHitPlayRandom (NumericalSniperModeManager.getHitRate (GameR.modeManager.GetEnemeyAI ()));
					// Only sniper-mode gangsters also have their clip size set, here to 12 rounds.
					gangster2.setBulletsPerClip (12);
					
					break;
				}
		}

		public static void EquipZombieEliteModeNumerical(RoleImp role,bool bZombie,int wave,int number) 
		{
				// The flag, not the role's runtime type, picks the cast, so a flag that does not
				// match the role throws.
				if (bZombie) {
						ZombieQ zombie = (ZombieQ)role;
						zombie.SetBlood (NumericalEliteModeManager.geHp ());
						zombie.SetDefense (1f);
						zombie.SetAttackforce (NumericalEliteModeManager.getAtkZ (number, wave));
						zombie.SetAttackTimeInterval (1);
					zombie.SetHitPlayRandom (NumericalEliteModeManager.getHitRateZombie ());

				} else {

					GangsterQ gangster1 = (GangsterQ)role;
					gangster1.SetAttackforce (NumericalEliteModeManager.getAtkG ());
					gangster1.SetDefense (1f);
					gangster1.SetBlood (NumericalEliteModeManager.geHp ());

					// Same weapon rule as competitive mode, using the elite-mode intervals.
					if (gangster1.gtType == GType.GTAK47)
						gangster1.SetAttackTimeInterval (NumericalEliteModeManager.getAK47AttackTimeInterval ());
					else
						gangster1.SetAttackTimeInterval (NumericalEliteModeManager.getM4AttackTimeInterval ());
					gangster1.SetHitPlayRandom (NumericalEliteModeManager.getHitRateGangster ());

				}
		}
}
