// Stands in for FingerGestures' DragGesture, GestureRecognitionState and FingerDownEvent, and for the Joystick
// script: plain data the host fills.
using UnityEngine;

// Stands in for FingerGestures' GestureRecognitionState: the phase of a gesture.
public enum GestureRecognitionState { Ready, Started, InProgress, Ended }

// Stands in for FingerGestures' DragGesture: where the finger is, how far it moved since the last report, the
// gesture's phase and the seconds since it began.
public class DragGesture
{
	public Vector2 Position;
	public Vector2 DeltaMove;
	public GestureRecognitionState State;
	public float ElapsedTime;
}

// Stands in for FingerGestures' FingerDownEvent (the game reads none of its members).
public class FingerDownEvent
{
}

// Stands in for the Joystick script: position is the stick's offset, -1..1 on each axis, set by the host.
public class Joystick : MonoBehaviour
{
	public Vector2 position;
}
