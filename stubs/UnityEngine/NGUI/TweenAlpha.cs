// Stands in for NGUI's TweenAlpha: fades the alpha of the widget or panel on its object (else the first one below).
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float f, bool isFinished)
	{
		UIRect r = GetComponent<UIRect>();
		if (r == null) r = GetComponentInChildren<UIRect>();
		if (r != null) r.alpha = from * (1f - f) + to * f;
	}
}
