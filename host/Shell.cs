// The start: boots the engine stand-in with the managers' object that the real game's first scene
// holds, loads a scene and runs the typed commands (one a line). Each command prints what it found.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Shell
{
	/// <summary>
	/// These are the keys held at the moment. Every Press and key step passes them to Input.Set.
	/// </summary>
	static readonly List<KeyCode> keys = new List<KeyCode>();

	public static int Main(string[] args)
	{
		// The arguments are joined with spaces, so `new_theme 1` given as two words names that
		// scene. With no arguments the scene is NewMenu. Commands are read until end of input,
		// then the prefs are saved.
		Boot(args.Length > 0 ? string.Join(" ", args) : "NewMenu");
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
		PlayerPrefs.Save();
		return 0;
	}

	public static void Boot(string scene)
	{
		Player.Reset();
		// The scene builders and the popup prefab are hooked in before anything loads. The
		// managers object is built before the first frames, and the scene is loaded only after
		// them.
		Player.builder = Scenes.Build;
		Player.hasScene = Scenes.Has;
		Resources.prefabs["Prefabs/PopupAd"] = Scenes.PopupAd;
		Player.Build(() =>
		{
			GameObject managers = new GameObject("IntegerAdsManager");
			managers.AddComponent<IntegerAdsManager>();
			IntegerInApps inApps = managers.AddComponent<IntegerInApps>();
			inApps.allSkus = new[] { "coins.small", "coins.medium", "coins.large", "coins.huge", "unlock.allcars", "remove.ads" };
			inApps.key = "example-public-key";
			managers.AddComponent<IntegerInAppManager>();
			return managers;
		});
		// Half a second at 60 frames per second is 30 frames.
		Frames(0.5f);
		Application.LoadLevel(scene);
		Player.Load();
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse in any locale. Bad text throws a FormatException,
	/// which Run reports.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// The object by name: an active one first.
	static GameObject Find(string name)
	{
		// GameObject.Find sees only active objects. The fallback searches Player.objects, which
		// also reaches inactive ones. The exception shows up as "? no object named …".
		GameObject go = GameObject.Find(name) ?? Player.objects.Find(o => o.name == name);
		if (go == null) throw new ArgumentException("no object named " + name);
		return go;
	}

	// Where a press on the object lands: a GUITexture's centre, or a 3D object's point.
	static Vector3 Point(string name)
	{
		GameObject go = Find(name);
		// A 3D object's world x, y are its screen pixels. A texture uses the centre of its screen
		// rect: a 100-by-60 rect at (300, 200) gives (350, 230).
		if (go.guiTexture == null) return go.transform.position;
		Rect r = go.guiTexture.GetScreenRect();
		return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
	}

	static void Frames(float seconds)
	{
		// This runs 60 frames per second, with at least one. For example, 0.25 s gives 15 frames
		// and 0.001 s gives 1 frame.
		for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds * 60)); i++) Player.Frame();
	}

	// One frame with the presses (touches, and the mouse at the first) in the given phase.
	static void Press(List<Vector3> at, bool held, TouchPhase phase)
	{
		// The mouse follows the first touch, or sits at zero when there is none. Finger ids are
		// list indices.
		Input.Set(held, at.Count > 0 ? at[0] : Vector3.zero, keys);
		Input.touchList = at.Select((p, i) => new Touch { fingerId = i, position = p, phase = phase }).ToArray();
		Player.Frame();
	}

	public static void Run(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try
		{
			switch (w[0])
			{
				case "tap":
					{
						// The name may contain spaces. A tap is one held frame in Began, then one
						// released frame with no touches.
						List<Vector3> at = new List<Vector3> { Point(string.Join(" ", w.Skip(1))) };
						Console.WriteLine("tap " + string.Join(" ", w.Skip(1)) + " at " + at[0]);
						Press(at, true, TouchPhase.Began);
						Press(new List<Vector3>(), false, TouchPhase.Ended);
						break;
					}
				case "hold":
					{
						// The syntax is "hold a,b seconds [dx]". The comma-separated names become
						// one finger each, all shifted by dx pixels. "hold left,accelerator 2"
						// gives 120 held frames: Began, then Stationary.
						float dx = w.Length > 3 ? Number(w[3]) : 0;
						List<Vector3> at = w[1].Split(',').Select(n => Point(n) + new Vector3(dx, 0, 0)).ToList();
						Console.WriteLine("hold " + w[1] + " at " + string.Join(" ", at) + " for " + w[2] + " s");
						int frames = Math.Max(1, (int)Math.Round(Number(w[2]) * 60));
						for (int i = 0; i < frames; i++) Press(at, true, i == 0 ? TouchPhase.Began : TouchPhase.Stationary);
						// One release frame reports Ended at the same points. The touch list is
						// then cleared, so later frames see no touches.
						Input.Set(false, at[0], keys);
						Input.touchList = at.Select((p, i) => new Touch { fingerId = i, position = p, phase = TouchPhase.Ended }).ToArray();
						Player.Frame();
						Input.touchList = new Touch[0];
						break;
					}
				case "key":
					{
						// Everything between the command and the last word is the key name. The
						// last word is the duration. One more frame after release lets scripts see
						// the key go up.
						KeyCode key = Input.Code(string.Join(" ", w.Skip(1).Take(w.Length - 2)));
						Console.WriteLine("key " + key + " for " + w[w.Length - 1] + " s");
						keys.Add(key);
						Input.Set(false, Input.mousePosition, keys);
						Frames(Number(w[w.Length - 1]));
						keys.Remove(key);
						Input.Set(false, Input.mousePosition, keys);
						Player.Frame();
						break;
					}
				case "tilt":
					// Only the x axis of the tilt is set.
					Input.tilt = new Vector3(Number(w[1]), 0, 0);
					Console.WriteLine("tilt " + Input.tilt);
					break;
				case "platform":
					// Any word other than Android selects WindowsEditor.
					Application.platform = w[1] == "Android" ? RuntimePlatform.Android : RuntimePlatform.WindowsEditor;
					Console.WriteLine("platform " + Application.platform);
					break;
				case "wait":
					Frames(Number(w[1]));
					Console.WriteLine("time " + Time.time.ToString("F2", CultureInfo.InvariantCulture));
					break;
				case "hit":
					Hit(Find(w[1]), Find(w[2]));
					break;
				case "send":
					Console.WriteLine("send " + w[2] + " to " + w[1]);
					// The message argument is the rest of the line, or an empty string when
					// nothing follows.
					Find(w[1]).SendMessage(w[2], string.Join(" ", w.Skip(3)));
					break;
				case "show":
					Show(Find(string.Join(" ", w.Skip(1))));
					break;
				case "labels":
					Console.WriteLine("labels: " + string.Join(" | ", GUI.labels));
					break;
				case "prefs":
					// For a key stored as an int, the int's text is given as the default.
					Console.WriteLine(w[1] + " = " + (PlayerPrefs.HasKey(w[1]) ? PlayerPrefs.GetString(w[1], PlayerPrefs.GetInt(w[1]).ToString()) : "(none)"));
					break;
				default:
					Console.WriteLine("unknown command: " + w[0]);
					break;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("? " + e.Message);
		}
	}

	// The physics contact of a with b: triggers where either collider is a trigger, else a
	// collision; each side's scripts and those of the rigidbody it belongs to hear of it.
	static void Hit(GameObject a, GameObject b)
	{
		Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
		// A contact counts as a trigger if either collider is one. Layer ignoring is checked only
		// for collisions.
		bool trigger = ca.isTrigger || cb.isTrigger;
		if (!trigger && Physics.Ignores(a.layer, b.layer))
		{
			Console.WriteLine("hit " + a.name + " " + b.name + ": no contact, their layers ignore each other");
			return;
		}
		Console.WriteLine("hit " + a.name + " " + b.name + ": " + (trigger ? "trigger" : "collision"));
		// Each side hears of the other's collider.
		Deliver(a, trigger, cb);
		Deliver(b, trigger, ca);
	}

	static void Deliver(GameObject go, bool trigger, Collider other)
	{
		// Triggers receive the Collider itself, and collisions receive a Collision wrapping it.
		object arg = trigger ? (object)other : new Collision { collider = other };
		string message = trigger ? "OnTriggerEnter" : "OnCollisionEnter";
		Player.Send(go, message, arg);
		Transform body = go.transform.parent;
		while (go.rigidbody == null && body != null && body.gameObject.rigidbody == null) body = body.parent;
		if (go.rigidbody == null && body != null) Player.Send(body.gameObject, message, arg);
	}

	static string Text(object v)
	{
		if (v == null) return "null";
		// The Unity object test counts a destroyed object as null. Strings are quoted before the
		// IEnumerable test, because a string is also enumerable.
		if (v is Object) return ((Object)v) ? ((Object)v).name : "null";
		if (v is string) return "\"" + v + "\"";
		IEnumerable list = v as IEnumerable;
		if (list != null) return "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]";
		// Floats get at most three decimals: 1.23456 prints "1.235" and 2 prints "2".
		if (v is float) return ((float)v).ToString("0.###", CultureInfo.InvariantCulture);
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	static void Show(GameObject go)
	{
		Console.WriteLine(go.name + ": active " + go.activeInHierarchy + ", position " + go.transform.position + ", tag " + go.tag);
		// Each component prints through the first check it matches. WheelCollider comes before
		// Collider because it is one.
		foreach (Component c in go.components)
		{
			GUITexture gt = c as GUITexture;
			GUIText text = c as GUIText;
			if (gt != null) Console.WriteLine("  GUITexture: enabled " + gt.enabled + ", screen rect " + gt.GetScreenRect() + ", alpha " + Text(gt.color.a));
			else if (text != null) Console.WriteLine("  GUIText: \"" + text.text + "\"");
			else if (c is Rigidbody) Console.WriteLine("  Rigidbody: velocity " + ((Rigidbody)c).velocity);
			else if (c is Renderer) Console.WriteLine("  Renderer: enabled " + ((Renderer)c).enabled + ", colour " + ((Renderer)c).material.color);
			else if (c is WheelCollider) Console.WriteLine("  WheelCollider: motorTorque " + Text(((WheelCollider)c).motorTorque) + ", brakeTorque " + Text(((WheelCollider)c).brakeTorque) + ", steerAngle " + Text(((WheelCollider)c).steerAngle));
			else if (c is Collider) Console.WriteLine("  " + c.GetType().Name + ": enabled " + ((Collider)c).enabled + (((Collider)c).isTrigger ? ", trigger" : ""));
			else if (c is MonoBehaviour)
			{
				Console.WriteLine("  " + c.GetType().Name + (((MonoBehaviour)c).enabled ? "" : " (disabled)") + ":");
				// This lists instance fields together with static fields, including those
				// inherited by the type. Constants are skipped.
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy))
					if (!f.IsLiteral) Console.WriteLine("    " + (f.IsStatic ? "static " : "") + f.Name + " = " + Text(f.GetValue(f.IsStatic ? null : c)));
			}
		}
	}
}
