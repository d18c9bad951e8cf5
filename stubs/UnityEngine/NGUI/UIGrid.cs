// Stands in for NGUI's UIGrid: lays its active children out in one row (or column) of cells.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;

	protected void Update() { if (repositionNow) Reposition(); }

	// Child i (active ones, in order) goes to cell i along the arrangement.
	public void Reposition()
	{
		repositionNow = false;
		int i = 0;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf) continue;
			Vector3 p = t.localPosition;
			if (arrangement == Arrangement.Horizontal) { p.x = i * cellWidth; p.y = 0f; }
			else { p.x = 0f; p.y = -i * cellHeight; }
			t.localPosition = p;
			i++;
		}
	}
}
