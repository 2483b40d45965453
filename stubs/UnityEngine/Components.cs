// Stand-in of the Unity engine: the GUI layer, the camera, plain physics, audio and renderers.
// Nothing is drawn; GUI.Label keeps the last frame's texts for the host. There is no collision
// detection: the host delivers contacts, and Physics.Raycast tests the boxes of colliders in
// world x, y, which the main camera maps 1:1 to screen pixels.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIElement : Behaviour { }

	public sealed class GUITexture : GUIElement
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public sealed class GUIText : GUIElement
	{
		public string text = string.Empty;
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public sealed class GUISkin : Object { }

	public static class GUI
	{
		internal static readonly List<string> labels = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }

		// True on the frame the mouse goes down inside the rect (GUI space: y from the top).
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, -10000), Vector3.forward); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		internal static readonly HashSet<int> ignored = new HashSet<int>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			int pair = System.Math.Min(layer1, layer2) * 32 + System.Math.Max(layer1, layer2);
			if (ignore) ignored.Add(pair); else ignored.Remove(pair);
		}

		internal static bool Ignores(int layer1, int layer2) { return ignored.Contains(System.Math.Min(layer1, layer2) * 32 + System.Math.Max(layer1, layer2)); }

		// The nearest active collider whose box (position ± localScale/2 in x and y) holds the ray.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			foreach (GameObject go in Player.objects)
			{
				Collider c = go.GetComponent<Collider>();
				if (c == null || !c.enabled || !go.activeInHierarchy) continue;
				Vector3 p = go.transform.position, s = go.transform.localScale;
				if (Mathf.Abs(ray.origin.x - p.x) <= Mathf.Abs(s.x) / 2 && Mathf.Abs(ray.origin.y - p.y) <= Mathf.Abs(s.y) / 2
					&& (hitInfo.collider == null || p.z < hitInfo.transform.position.z))
					hitInfo.collider = c;
			}
			return hitInfo.collider != null;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public sealed class BoxCollider : Collider { }

	public sealed class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
		public float rpm { get; internal set; }
	}

	public sealed class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
		// The height of the ground under a body that the host stands on a road (its resting contact).
		internal float ground = float.NaN;

		public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f; }

		internal void Move(float dt)
		{
			if (isKinematic) return;
			transform.position = transform.position + velocity * dt;
			if (angularVelocity != Vector3.zero) transform.rotation = transform.rotation * Quaternion.Euler(angularVelocity * (dt * 57.29578f));
			if (transform.position.y < ground)
			{
				transform.position = new Vector3(transform.position.x, ground, transform.position.z);
				if (velocity.y < 0) velocity.y = 0;
			}
		}
	}

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip oneShot) { }
	}

	public sealed class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
}
