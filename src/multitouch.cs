/*
 * The race's pedals and arrow controls: each frame, from the presses held (touches, or the mouse
 * where there are none) and the Up and Down keys, sets accelG, deAccelG, left_move and right_move.
 */
using UnityEngine;
using System.Collections.Generic;

public class multitouch : MonoBehaviour {
	public static multitouch mee;
	public static bool accelG;
	public static bool deAccelG;

	public bool left_move;
	public bool right_move;

	public GUITexture accelerator;
	public GUITexture brake;
	public GUITexture left;
	public GUITexture right;

	void Awake () {
		mee = this;
	}

	void Update () {
		accelG = Input.GetKey(KeyCode.UpArrow);
		deAccelG = Input.GetKey(KeyCode.DownArrow);
		left_move = false;
		right_move = false;
		foreach (Vector2 pos in Presses())
			press(pos);
	}

	/// <summary>
	/// The presses held this frame: the touches, or the mouse where there are none.
	/// </summary>
	public static List<Vector2> Presses () {
		List<Vector2> held = new List<Vector2>();
		foreach (Touch t in Input.touches) {
			if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
				held.Add(t.position);
		}
		if (Input.touches.Length == 0 && Input.GetMouseButton(0))
			held.Add(Input.mousePosition);
		return held;
	}

	void press (Vector2 pos) {
		accelG = accelG || accelerator.GetScreenRect().Contains(pos);
		deAccelG = deAccelG || brake.GetScreenRect().Contains(pos);
		left_move = left_move || left.GetScreenRect().Contains(pos);
		right_move = right_move || right.GetScreenRect().Contains(pos);
	}
}
