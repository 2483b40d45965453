/*
 * One wheel of a JCar: its collider, and whether it is a front (steered) wheel.
 */
using UnityEngine;

public class WheelData {
	public WheelCollider col;
	public bool front;
}
