using UnityEngine;

/// <summary>
/// The scene's message line: showMsg puts the text on msgLabel and hides it after showTime.
/// </summary>
public class ShowMessage : MonoBehaviour {

	public static ShowMessage msg;
	public UILabel msgLabel;
	public float showTime = 2f;
	private float hideTime;

	void Awake () {
		msg = this;
		msgLabel.gameObject.SetActive(false);
	}

	public void showMsg(string text)
	{
		msgLabel.text = text;
		msgLabel.gameObject.SetActive(true);
		hideTime = Time.time + showTime;
	}

	void Update () {
		if (msgLabel.gameObject.activeSelf && Time.time >= hideTime)
		{
			msgLabel.gameObject.SetActive(false);
		}
	}

	void OnDestroy()
	{
		if (msg == this)
		{
			msg = null;
		}
	}
}
