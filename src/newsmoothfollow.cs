/*
 * The level camera: eases toward a point behind and above its target and looks at it. Also the
 * level clock: roundedRestSeconds is the whole seconds since the last ResetTimer (or the level's
 * start).
 */
using UnityEngine;

public class newsmoothfollow : MonoBehaviour {
	public Transform target;
	public float distance = 10f;
	public float height = 5f;
	public float damping = 2f;

	public static int roundedRestSeconds;
	static float startTime;

	public static void ResetTimer () {
		startTime = Time.time;
		roundedRestSeconds = 0;
	}

	void Start () {
		ResetTimer();
	}

	void Update () {
		roundedRestSeconds = (int)(Time.time - startTime);
	}

	void LateUpdate () {
		transform.position = Vector3.Lerp(transform.position, target.position - target.forward * distance + Vector3.up * height, Time.deltaTime * damping);
		transform.LookAt(target);
	}
}
