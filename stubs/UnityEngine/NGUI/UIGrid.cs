// Stands in for NGUI's UIGrid: lays its active children out in cells, row by row (or column by column).
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;

	protected void Update() { if (repositionNow) Reposition(); }

	// Child i (active ones, in order) goes to cell (i % maxPerLine, i / maxPerLine) along the arrangement.
	public void Reposition()
	{
		repositionNow = false;
		int i = 0;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf) continue;
			int a = maxPerLine > 0 ? i % maxPerLine : i, b = maxPerLine > 0 ? i / maxPerLine : 0;
			Vector3 p = t.localPosition;
			if (arrangement == Arrangement.Horizontal) { p.x = a * cellWidth; p.y = -b * cellHeight; }
			else { p.x = b * cellWidth; p.y = -a * cellHeight; }
			t.localPosition = p;
			i++;
		}
	}
}
