/*
 * On each enemy car, disabled until enemycarMovement enables it for half a second when the boosted
 * car hits it: throws the car up and away from the road's centre, spinning.
 */
using UnityEngine;

public class Boosterpart : MonoBehaviour {
	void OnEnable () {
		rigidbody.velocity = new Vector3(rigidbody.velocity.x, 15f, transform.position.z < 0f ? -10f : 10f);
		rigidbody.angularVelocity = new Vector3(4f, 2f, 6f);
	}
}
