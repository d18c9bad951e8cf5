using UnityEngine;

/// <summary>
/// The crosshair. Its four lines sit lSize apart at rest (gloves make it smaller); dragging the
/// view opens it up to twice that, and it closes again once the drag ends. Shots go through
/// armVec3, a random point within half the current size of the screen centre; through the scope
/// they go through the exact centre, armSightVec3.
/// </summary>
public class ArmR : MonoBehaviour {
	
	public static float lSize = 20;
	
	// 准星四条线：上 下 左 右
	public Transform[] arms;
	
	public bool bSmall;
	public bool bMove;
	
	public Vector3 armVec3;
	public Vector3 armSightVec3;
	
	private float size;
	
	/// <summary>
	/// Called every frame by MoveR.
	/// </summary>
	public void UpdateArm() {
		if(bSmall) {
			size -= 100 * AdjustGui.xScale * Time.deltaTime;
		}
		if(size <= lSize) {
			size = lSize;
			bSmall = false;
		}
		
		armSightVec3 = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
		float r = size * 0.5f;
		armVec3 = armSightVec3 + new Vector3(Random.Range(-r, r), Random.Range(-r, r), 0);
		
		if(arms != null && arms.Length == 4) {
			arms[0].localPosition = new Vector3(0, size, 0);
			arms[1].localPosition = new Vector3(0, -size, 0);
			arms[2].localPosition = new Vector3(-size, 0, 0);
			arms[3].localPosition = new Vector3(size, 0, 0);
		}
	}
	
	public void EnlargeArms() {
		size = Mathf.Min(size + 100 * AdjustGui.xScale * Time.deltaTime, 2 * lSize);
	}
}
