// Stands in for NGUI's UIWidget: size, color and alpha of a UI element (no drawing).
using UnityEngine;

public class UIWidget : UIRect
{
	public int width = 100;
	public int height = 100;
	public Color color = Color.white;

	public Vector2 localSize { get { return new Vector2(width, height); } }
	public override float alpha { get { return color.a; } set { color.a = value; } }
}
