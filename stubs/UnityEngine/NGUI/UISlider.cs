// Stands in for NGUI's UISlider: a 0..1 value; a change runs the onChange delegates.
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			EventDelegate.Execute(onChange);
		}
	}

	// The older NGUI name of value.
	public float sliderValue { get { return value; } set { this.value = value; } }
}
