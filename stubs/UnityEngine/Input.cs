// Stand-in of the Unity engine: Input, Time and Screen. The host sets what is pressed, held and
// tilted before each frame; a frame lasts 1/60 s of scaled time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, UpArrow, DownArrow, LeftArrow, RightArrow, PageUp, PageDown, G, T }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static bool mouse, mouseWas;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysWere = new HashSet<KeyCode>();
		internal static Vector3 mouseAt;
		internal static Vector3 tilt;
		internal static Touch[] touchList = new Touch[0];

		internal static void Reset()
		{
			mouse = mouseWas = false;
			keys.Clear();
			keysWere.Clear();
			tilt = Vector3.zero;
			touchList = new Touch[0];
		}

		// What the host holds during the next frame.
		internal static void Set(bool mouseHeld, Vector3 at, IEnumerable<KeyCode> held)
		{
			mouse = mouseHeld;
			// Unity's mousePosition follows the pointer even with no button down; here it only
			// updates while the button is held.
			if (mouseHeld) mouseAt = at;
			keys.Clear();
			keys.UnionWith(held);
		}

		internal static void EndFrame()
		{
			mouseWas = mouse;
			keysWere.Clear();
			keysWere.UnionWith(keys);
		}

		// Unity's key names ("up", "page up", "g") and KeyCode names ("UpArrow").
		internal static KeyCode Code(string name)
		{
			switch (name.ToLowerInvariant())
			{
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "page up": return KeyCode.PageUp;
				case "page down": return KeyCode.PageDown;
			}
			return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
		}

		public static Vector3 mousePosition { get { return mouseAt; } }
		public static Vector3 acceleration { get { return tilt; } }
		public static Touch[] touches { get { return touchList; } }

		/// <summary>
		/// Only button 0 can read as held here; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouse; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouse && !mouseWas; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouse && mouseWas; }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysWere.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && keysWere.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Code(name)); }
	}

	public static class Time
	{
		public const float frame = 1f / 60f;
		static float now, delta;
		public static float time { get { return now; } }
		public static float deltaTime { get { return delta; } }
		public static float timeScale = 1;

		internal static void Reset() { now = delta = 0; timeScale = 1; }
		internal static void Advance() { delta = frame * timeScale; now += delta; }
	}

	public static class Screen
	{
		/// <summary>
		/// Always 1280 by 720 here, unlike Unity, which reports the real window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}
}
