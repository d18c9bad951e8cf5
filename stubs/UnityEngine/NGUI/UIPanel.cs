// Stands in for NGUI's UIPanel: the container of widgets (no clipping or drawing).
public class UIPanel : UIRect
{
	float mAlpha = 1f;
	public override float alpha { get { return mAlpha; } set { mAlpha = value; } }
}
