// Stand-in of iTween (the tweening library), written from its callers in src/: MoveTo, FadeTo,
// FadeUpdate and Hash, with the keys position, x, y, islocal, alpha, time, delay, easetype,
// onComplete and onCompleteTarget. Each call adds one iTween to its object, which moves it (or
// fades its GUITexture) linearly in Update and removes itself when done. Keys are not case
// sensitive; easetype is accepted and ignored.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	bool fade;
	bool started;
	float elapsed;
	Vector3 fromPosition, toPosition;
	float fromAlpha, toAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i].ToString().ToLower()] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, false);
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, args, true);
	}

	public static void FadeUpdate(GameObject target, Hashtable args)
	{
		Launch(target, args, true);
	}

	static void Launch(GameObject target, Hashtable args, bool fade)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.fade = fade;
	}

	float Number(string key)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : 0;
	}

	bool IsLocal()
	{
		return args.Contains("islocal") && (bool)args["islocal"];
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay");
		if (elapsed < delay)
			return;
		if (!started) {
			started = true;
			if (fade) {
				fromAlpha = guiTexture.color.a;
				toAlpha = Number("alpha");
			} else {
				fromPosition = IsLocal() ? transform.localPosition : transform.position;
				toPosition = args.Contains("position") ? (Vector3)args["position"] : fromPosition;
				if (args.Contains("x"))
					toPosition.x = Number("x");
				if (args.Contains("y"))
					toPosition.y = Number("y");
			}
		}
		float time = Number("time");
		float t = time > 0 ? (elapsed - delay) / time : 1;
		if (t > 1)
			t = 1;
		if (fade) {
			Color color = guiTexture.color;
			color.a = fromAlpha + (toAlpha - fromAlpha) * t;
			guiTexture.color = color;
		} else if (IsLocal()) {
			transform.localPosition = Vector3.Lerp(fromPosition, toPosition, t);
		} else {
			transform.position = Vector3.Lerp(fromPosition, toPosition, t);
		}
		if (t < 1)
			return;
		Destroy(this);
		if (args.Contains("oncomplete")) {
			GameObject target = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"], SendMessageOptions.DontRequireReceiver);
		}
	}
}
