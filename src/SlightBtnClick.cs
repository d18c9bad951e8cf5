/*
 * Keeps one static flag that is true while a move button is held and cleared on release or click,
 * shared by all instances.
 */
using UnityEngine;

//移动按钮的处理类
public class SlightBtnClick : MonoBehaviour
{
    public static bool bPressedSlightBtn = false;

	public void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			bPressedSlightBtn = true;
		}
		else
		{
			bPressedSlightBtn = false;
		}
	}
	
	public void OnClick()
	{
		bPressedSlightBtn = false;
	}
}
