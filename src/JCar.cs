/*
 * A car on WheelColliders. Start collects the wheels (a wheel ahead of the car's centre, local
 * z > 0, is a front wheel). HandleMotor steers the front wheels, drives the wheels that wheelDrive
 * names with the current gear's ratio (gear 0 is reverse) or brakes them all on a negative accel,
 * and works out MotorRPM from the driven wheels.
 */
using UnityEngine;

public class JCar : MonoBehaviour {
	public JWheelType wheelDrive = JWheelType.Front;
	public WheelData[] wheels;
	public GameObject checkForActive;
	public int CurrentGear = 1;
	public float MotorRPM;
	public float[] gearRatios = { -3.5f, 3.5f, 2.5f, 1.8f, 1.3f, 1.0f };
	public float maxTorque = 300f;
	public float maxSteer = 30f;
	public float brakeTorque = 500f;

	void Start () {
		WheelCollider[] cols = GetComponentsInChildren<WheelCollider>();
		wheels = new WheelData[cols.Length];
		for (int i = 0; i < cols.Length; i++) {
			wheels[i] = new WheelData();
			wheels[i].col = cols[i];
			wheels[i].front = cols[i].transform.localPosition.z > 0f;
		}
	}

	public void ShiftUp () {
		if (CurrentGear < gearRatios.Length - 1)
			CurrentGear++;
	}

	public void ShiftDown () {
		if (CurrentGear > 0)
			CurrentGear--;
	}

	// steer: a full tilt (8) gives maxSteer. accel: positive drives, negative brakes.
	public void HandleMotor (float steer, float accel) {
		float rpm = 0f;
		int driven = 0;
		foreach (WheelData w in wheels) {
			bool drives = wheelDrive == JWheelType.All || (wheelDrive == JWheelType.Front) == w.front;
			if (w.front)
				w.col.steerAngle = Mathf.Clamp(steer * maxSteer / 8f, -maxSteer, maxSteer);
			if (accel < 0f) {
				w.col.motorTorque = 0f;
				w.col.brakeTorque = -accel * brakeTorque;
			} else {
				w.col.brakeTorque = 0f;
				w.col.motorTorque = drives ? accel * maxTorque * gearRatios[CurrentGear] : 0f;
			}
			if (drives) {
				rpm += w.col.rpm;
				driven++;
			}
		}
		MotorRPM = 800f + Mathf.Abs(rpm / driven * gearRatios[CurrentGear]);
	}
}
