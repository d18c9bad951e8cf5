// Stands in for NGUI's UITweener: a clock from 0 to 1 (or back) over duration after delay, advanced in
// Update by Time.deltaTime; at its end it disables itself and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool started;
	float startTime;
	float factor;
	float dir = 1f;

	float amountPerDelta { get { return (duration > 0f ? 1f / duration : 1000f) * dir; } }

	protected void Update()
	{
		if (!started) { started = true; startTime = Time.time + delay; }
		if (Time.time < startTime) return;
		factor += amountPerDelta * Time.deltaTime;
		bool ended = duration == 0f || (dir > 0f ? factor >= 1f : factor <= 0f);
		if (ended) factor = dir > 0f ? 1f : 0f;
		Sample(factor, ended);
		if (!ended) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	void Sample(float f, bool isFinished) { OnUpdate(Mathf.Clamp01(f), isFinished); }
	protected abstract void OnUpdate(float f, bool isFinished);

	public void Play() { Play(true); }
	public void Play(bool forward)
	{
		dir = forward ? 1f : -1f;
		enabled = true;
	}
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	// Back to the start of the current direction (0 forward, 1 reverse); the delay counts again.
	public void ResetToBeginning()
	{
		started = false;
		factor = dir < 0f ? 1f : 0f;
		Sample(factor, false);
	}
}
