using System;
using UnityEngine;

/// <summary>
///  经验数值：一局得到的经验，按等级条的比例（1 为升一级）。
/// </summary>
public class NumericalExp
{
		/// <summary>
		/// Each kill gives 0.05 of a level and each headshot half as much again, less at higher
		/// force: 10 kills with 2 headshots at force 0 give 0.55, at force 5 give 0.275.
		/// </summary>
		public static float getExp (int kills, int headshots, int force)
		{
				return (kills + 0.5f * headshots) * 0.05f / (1 + 0.2f * force);
		}
}
