/*
 * Toggles the mask object shown behind popups such as Email; Awake registers coverScript and
 * starts with the mask hidden.
 */
using UnityEngine;

public class Cover : MonoBehaviour {

	public static Cover coverScript;

	public Transform coverObj;

	void Awake () {
		coverScript = this;
		ShowCover(false);
	}

	/// <summary>
	/// 显示或隐藏遮罩
	/// </summary>
	public void ShowCover(bool bShow)
	{
		if (bShow)
		{
			coverObj.gameObject.SetActive(true);
		}
		else
		{
			coverObj.gameObject.SetActive(false);
		}
	}

	void Update () {
	}
}
