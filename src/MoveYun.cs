/*
 * Moves its object by vec3 per second every frame. Once the accumulated x travel reaches
 * AdjustGui.xScale*800, it snaps the object back to local zero.
 */
using UnityEngine;

public class MoveYun : MonoBehaviour
{
	public Vector3 vec3;
	private Vector3 moveDistance = Vector3.zero;
	
	void Start () {
	}
	
	void Update () {
		Vector3 temp = vec3*Time.deltaTime;
		transform.Translate(temp);
		moveDistance+=temp;
		// Only x is checked, so only motion with positive x ever wraps.
		if(moveDistance.x>=AdjustGui.xScale*800)
		{
			transform.localPosition=Vector3.zero;
			moveDistance=Vector3.zero;
		}
	}
}
