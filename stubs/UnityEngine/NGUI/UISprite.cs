// Stands in for NGUI's UISprite: a widget showing a named frame of an atlas, possibly partly filled.
using UnityEngine;

public class UISprite : UIWidget
{
	public string spriteName;
	public UIAtlas atlas = UIAtlas.placeholder;
	float mFill = 1f;
	public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
}
