/*
 * Measures the distance between two points on the horizontal plane, ignoring height.
 */
using UnityEngine;

public class ToolsR
{
	public ToolsR ()
	{
	}
	
	public static float Distance2Pos(Vector3 pos1, Vector3 pos2) {
		pos1.y = pos2.y = 0;
		return Vector3.Distance(pos1, pos2);
	}
}
