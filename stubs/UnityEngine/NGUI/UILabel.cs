// Stands in for NGUI's UILabel: a widget holding its text.
public class UILabel : UIWidget
{
	string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }
}
