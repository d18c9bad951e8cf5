using UnityEngine;

/// <summary>
/// Scale of the screen against the 800x480 layout the GUI was made for.
/// </summary>
public class AdjustGui {
	
	public static float xScale {
		get { return Screen.width / 800f; }
	}
	
	public static float yScale {
		get { return Screen.height / 480f; }
	}
}
