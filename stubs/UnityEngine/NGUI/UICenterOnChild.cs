// Stands in for NGUI's UICenterOnChild: keeps which child of its object is centered; CenterOn picks it.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	GameObject centered;

	// Until something was centered, the active child nearest to the enclosing panel's (or own) position.
	public GameObject centeredObject
	{
		get
		{
			if (!centered) Recenter();
			return centered;
		}
	}

	void Recenter()
	{
		Transform panel = transform;
		for (Transform t = transform; t != null; t = t.parent)
			if (t.GetComponent<UIPanel>() != null) { panel = t; break; }
		float best = float.MaxValue;
		foreach (Transform c in transform)
		{
			if (!c.gameObject.activeSelf) continue;
			float d = Vector3.Distance(c.position, panel.position);
			if (d < best) { best = d; centered = c.gameObject; }
		}
	}

	public void CenterOn(Transform target)
	{
		if (target != null) centered = target.gameObject;
	}
}
