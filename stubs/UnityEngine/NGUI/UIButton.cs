// Stands in for NGUI's UIButton: on OnClick it runs its onClick delegates with UIButton.current set to it.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	// The button whose click is being delivered; null outside a click.
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	// The click message NGUI sends to the pressed object.
	public void OnClick()
	{
		if (!enabled) return;
		UIButton prev = current;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = prev; }
	}
}
