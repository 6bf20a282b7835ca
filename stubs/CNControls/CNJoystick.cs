// Stand-in for the CN Controls joystick: reads the touches in its corner of the screen and turns them into two axes.
using System;
using UnityEngine;

public class CNAbstractController : MonoBehaviour {
	public enum Anchors {
		LeftBottom
	}

	public Anchors Anchor;
	public event Action<CNAbstractController> FingerTouchedEvent;
	public event Action<CNAbstractController> FingerLiftedEvent;

	protected float horizontal;
	protected float vertical;

	public float GetAxis(string axisName) {
		return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0f;
	}

	protected void OnFingerTouched() {
		if (FingerTouchedEvent != null)
			FingerTouchedEvent(this);
	}

	protected void OnFingerLifted() {
		if (FingerLiftedEvent != null)
			FingerLiftedEvent(this);
	}
}

public class CNJoystick : CNAbstractController {
	// How far in pixels the finger must move from where it went down for a full axis.
	public float Radius = 100f;
	int fingerId = -1;
	Vector2 origin;

	void Update() {
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch(i);
			if (fingerId < 0 && touch.phase == TouchPhase.Began && InCorner(touch.position)) {
				fingerId = touch.fingerId;
				origin = touch.position;
				OnFingerTouched();
			}
			if (touch.fingerId != fingerId)
				continue;
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				fingerId = -1;
				horizontal = 0f;
				vertical = 0f;
				OnFingerLifted();
				continue;
			}
			horizontal = (touch.position.x - origin.x) / Radius;
			vertical = (touch.position.y - origin.y) / Radius;
			float length = (float)Math.Sqrt(horizontal * horizontal + vertical * vertical);
			if (length > 1f) {
				horizontal /= length;
				vertical /= length;
			}
		}
	}

	// The LeftBottom anchor's corner: the lower left quarter of the screen.
	bool InCorner(Vector2 position) {
		return position.x < Screen.width / 2f && position.y < Screen.height / 2f;
	}
}
