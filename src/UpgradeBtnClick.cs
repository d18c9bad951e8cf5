using UnityEngine;

//升级按钮的处理类
public class UpgradeBtnClick : MonoBehaviour
{
	/// <summary>
	/// Static, true only while the upgrade button is held; a click also clears it.
	/// </summary>
	public static bool bUpgradeBtnPressed = false;

	public void OnPress(bool isPressed)
	{
		bUpgradeBtnPressed = isPressed;
	}

	public void OnClick()
	{
		bUpgradeBtnPressed = false;
	}
}
