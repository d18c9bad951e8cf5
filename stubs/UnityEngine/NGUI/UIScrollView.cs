// Stands in for NGUI's UIScrollView: ResetPosition scrolls back to where the view started.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	Vector3 startPosition;
	bool known;

	protected void Awake() { startPosition = transform.localPosition; known = true; }

	public void ResetPosition()
	{
		if (known) transform.localPosition = startPosition;
	}
}
