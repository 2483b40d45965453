// Stand-in of the Unity engine: the player loop. It keeps the objects, calls the scripts' messages
// by name (Awake, OnEnable, Start, Update, LateUpdate, OnGUI, OnDisable ...), runs coroutines and
// Invoke, moves rigidbodies and loads scenes through the builder that the host hands in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Player
	{
		internal sealed class Pending { internal MonoBehaviour owner; internal string method; internal float at; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static Func<string, bool> builder = s => false;
		internal static Predicate<string> hasScene = s => false;
		internal static string levelToLoad;
		static int building;
		static readonly List<MonoBehaviour> waiting = new List<MonoBehaviour>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// A fresh engine: no objects, time 0 (tests start each run here).
		internal static void Reset()
		{
			objects = new List<GameObject>();
			invokes = new List<Pending>();
			coroutines = new List<Coroutine>();
			waiting.Clear();
			levelToLoad = null;
			Time.Reset();
			Input.Reset();
			GUI.labels.Clear();
			Physics.ignored.Clear();
			Application.loadedLevelName = string.Empty;
		}

		// Builds objects as a scene does: Awake and OnEnable wait until the whole build is made.
		internal static T Build<T>(Func<T> make)
		{
			building++;
			try { return make(); }
			finally
			{
				if (--building == 0)
				{
					MonoBehaviour[] ready = waiting.ToArray();
					waiting.Clear();
					foreach (MonoBehaviour mb in ready)
						if (Object.Alive(mb) && mb.gameObject.activeInHierarchy) Wake(mb);
				}
			}
		}

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			if (building > 0) waiting.Add(mb);
			else if (mb.gameObject.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && Object.Alive(mb) && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static void Activated(GameObject go, bool on)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || (building > 0 && !mb.awoken)) continue;
				if (on) Wake(mb);
				else
				{
					coroutines.ForEach(co => { if (co.owner == mb) co.done = true; });
					if (mb.enabled && mb.awoken) Call(mb, "OnDisable");
				}
			}
		}

		/// <summary>
		/// Objects removed here get no OnDisable or OnDestroy call, both on Destroy and when Load
		/// clears a scene, unlike Unity, which calls both.
		/// </summary>
		internal static void DestroyTree(GameObject go)
		{
			foreach (GameObject g in go.Tree())
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove(g);
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			coroutines.RemoveAll(co => !Object.Alive(co.owner));
			invokes.RemoveAll(p => !Object.Alive(p.owner));
		}

		static MethodInfo Find(Type type, string name, bool withArg)
		{
			string key = type.FullName + ":" + name + ":" + withArg;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Any | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == (withArg ? 1 : 0)) { found = m; break; }
			if (found == null && withArg) found = Find(type, name, false);
			methods[key] = found;
			return found;
		}

		// Calls a message by name on one script; an exception prints as Unity's console does.
		internal static object Call(Component target, string name, object arg = null, bool withArg = false)
		{
			MethodInfo m = Find(target.GetType(), name, withArg);
			if (m == null) return null;
			try
			{
				object result = m.Invoke(target, m.GetParameters().Length == 1 ? new object[] { arg } : null);
				IEnumerator routine = result as IEnumerator;
				if (routine != null && (name == "Start" || name == "Awake")) Start((MonoBehaviour)target, routine);
				return result;
			}
			catch (TargetInvocationException e) { Report(e.InnerException); }
			catch (ArgumentException e) { Report(e); }
			return null;
		}

		internal static void Report(Exception e)
		{
			string at = e.StackTrace == null ? string.Empty : e.StackTrace.Split('\n')[0].Trim();
			Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n  " + at);
		}

		// SendMessage: every script of the object that has the method (disabled ones too).
		internal static bool Send(GameObject go, string name, object arg)
		{
			bool any = false;
			if (!go.activeInHierarchy) return false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && Find(c.GetType(), name, arg != null) != null) { any = true; Call(c, name, arg, arg != null); }
			return any;
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static bool Ready(object wait)
		{
			if (wait is WaitForSeconds) return Time.time >= ((WaitForSeconds)wait).seconds - 0.0001f;
			if (wait is Coroutine) return ((Coroutine)wait).done;
			if (wait is WWW) return ((WWW)wait).isDone;
			return true;
		}

		static void Step(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
				co.wait = co.routine.Current;
				WaitForSeconds w = co.wait as WaitForSeconds;
				if (w != null) co.wait = new WaitForSeconds(Time.time + w.seconds);
			}
			catch (Exception e) { co.done = true; Report(e); }
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.enabled && mb.awoken && Object.Alive(mb) && go.activeInHierarchy) yield return mb;
				}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Scripts())
			{
				if (mb.started && Object.Alive(mb) && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, message);
			}
		}

		// One frame, as Unity runs it: time, physics, Start and Update, Invoke and coroutines,
		// LateUpdate, OnGUI; a level asked for loads at the end of the frame.
		internal static void Frame()
		{
			Time.Advance();
			// Each rigidbody moves once per frame by that frame's deltaTime, whereas Unity steps
			// physics on a fixed timestep, which can run zero or several times in one frame.
			foreach (GameObject go in objects.ToArray())
			{
				Rigidbody body = go.rigidbody;
				if (body != null && go.activeInHierarchy) body.Move(Time.deltaTime);
			}
			foreach (MonoBehaviour mb in Scripts())
				if (!mb.started) { mb.started = true; Call(mb, "Start"); }
			Each("Update");
			foreach (Pending p in invokes.ToArray())
				if (Time.time >= p.at - 0.0001f && invokes.Remove(p) && Object.Alive(p.owner)) Call(p.owner, p.method);
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && Object.Alive(co.owner) && Ready(co.wait)) Step(co);
			coroutines.RemoveAll(co => co.done || !Object.Alive(co.owner));
			Each("LateUpdate");
			GUI.labels.Clear();
			// OnGUI is called once per frame here, whereas Unity calls it once per GUI event,
			// usually several times a frame (layout and repaint at least).
			Each("OnGUI");
			Input.EndFrame();
			if (levelToLoad != null) Load();
		}

		internal static void Load()
		{
			string name = levelToLoad;
			levelToLoad = null;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keep) DestroyTree(go);
			Application.loadedLevelName = name;
			Console.WriteLine("scene: " + name);
			if (!Build(() => builder(name))) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}
	}
}
