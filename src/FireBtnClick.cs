using UnityEngine;

//开火按钮的处理类
public class FireBtnClick : MonoBehaviour
{
    /// <summary>
    /// Static, true only while the fire button is held; PlayUI fires every frame while it is.
    /// </summary>
    public static bool bPressedFireBtn = false;

	// A round's fire button starts up, even when the last round ended while it was held.
	void Start()
	{
		bPressedFireBtn = false;
	}

	public void OnPress(bool isPressed)
	{
		bPressedFireBtn = isPressed;
	}
	
	public void OnClick()
	{
		bPressedFireBtn = false;
	}
}
