/*
 * The on-screen steering wheel: a press on it (a touch, or the mouse where there are none) holds
 * it, and wheelAngle follows the press's offset from its centre: right of centre gives a negative
 * angle, which SteeringControls reads as steering right, and the rim gives 28 (a lateral speed of
 * 8, like the arrows). Released, wheelAngle is 0. aa turns two-way traffic in enemycars.
 */
using UnityEngine;

public class steerworking : MonoBehaviour {
	public static steerworking mee;
	public static float wheelAngle;
	public static float aa = 1f;

	public bool wheelBeingHeld;
	public GUITexture wheel;

	void Awake () {
		mee = this;
	}

	void Update () {
		wheelBeingHeld = false;
		wheelAngle = 0f;
		foreach (Vector2 pos in multitouch.Presses())
			press(pos);
	}

	void press (Vector2 pos) {
		Rect r = wheel.GetScreenRect();
		if (r.Contains(pos)) {
			wheelBeingHeld = true;
			wheelAngle = (r.x + r.width / 2f - pos.x) * 56f / r.width;
		}
	}
}
