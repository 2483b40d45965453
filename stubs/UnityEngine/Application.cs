// Stand-in of the Unity engine: Application, PlayerPrefs, Resources, Debug, WWW and the Android
// bridge. The device is not rebuilt: a call into it through AndroidJavaObject is printed, and its
// answer comes back as a message that the host sends.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, Android }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static RuntimePlatform platform { get; internal set; }
		public static NetworkReachability internetReachability { get; internal set; }

		static Application() { loadedLevelName = string.Empty; internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }

		public static void LoadLevel(string name) { Player.levelToLoad = name; }
		public static float GetStreamProgressForLevel(string name) { return Player.hasScene(name) ? 1 : 0; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	// Saved values, kept in a file between starts (on Save and when the host ends).
	public static class PlayerPrefs
	{
		internal static string file = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> All()
		{
			if (values != null) return values;
			values = new Dictionary<string, object>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					string[] part = line.Split('\t');
					string text = Uri.UnescapeDataString(part[2]);
					values[Uri.UnescapeDataString(part[1])] = part[0] == "i" ? int.Parse(text) : part[0] == "f" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
				}
			return values;
		}

		// Forgets the values in memory, so the next read loads the file (a new start).
		internal static void Reload() { values = null; }

		public static void Save()
		{
			File.WriteAllLines(file, All().Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t"
				+ Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}

		static T Get<T>(string key, T otherwise) { object v; return All().TryGetValue(key, out v) && v is T ? (T)v : otherwise; }

		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static void SetString(string key, string value) { All()[key] = value; }
		public static void SetInt(string key, int value) { All()[key] = value; }
		public static bool HasKey(string key) { return All().ContainsKey(key); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		internal static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		internal static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

		// A prefab that the host registers, or a text file of src/Resources as a TextAsset.
		public static Object Load(string path)
		{
			Func<GameObject> make;
			if (prefabs.TryGetValue(path, out make)) return new Prefab { name = path, make = () => Player.Build(make) };
			string dir = Path.GetDirectoryName(Path.Combine(folder, path));
			string found = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return found == null ? null : new TextAsset { name = path, text = File.ReadAllText(found) };
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	// A real fetch (http, https, file://) with a short timeout, done when it is made.
	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { ConnectTimeout = TimeSpan.FromSeconds(1) }) { Timeout = TimeSpan.FromSeconds(3) };
		byte[] data = new byte[0];

		public WWW(string url)
		{
			try
			{
				Uri uri = new Uri(url);
				data = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : client.GetByteArrayAsync(uri).GetAwaiter().GetResult();
			}
			catch (Exception e) { error = e.GetBaseException().Message; }
		}

		public bool isDone { get { return true; } }
		public string error { get; private set; }
		public string text { get { return System.Text.Encoding.UTF8.GetString(data); } }
		public Texture2D texture { get { return new Texture2D { name = "www" }; } }
	}

	public class AndroidJavaObject
	{
		readonly string path;
		public AndroidJavaObject(string className) { path = className; }
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject { return (T)new AndroidJavaObject(path + "." + fieldName); }
		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("Android: " + path + "." + methodName + "(" + string.Join(", ", args.Select(a => "\"" + a + "\"")) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
