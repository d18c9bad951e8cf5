/*
 * Hides this object and its children on start, then shows them again after delayTime seconds.
 */
using UnityEngine;

public class Delay : MonoBehaviour {
	public float delayTime = 1.0f;
	// Use this for initialization
	void Start () {
		gameObject.SetActiveRecursively(false);
		Invoke("DelayFunc", delayTime);
	}
	
	void DelayFunc () {
		gameObject.SetActiveRecursively(true);
	}
}
