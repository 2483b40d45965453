// What every test starts from: the game's and the stand-ins' statics as at first load, its own
// PlayerPrefs file, a fixed random seed, and the console captured; then host/'s boot and commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Harness : IDisposable
{
	static readonly List<KeyValuePair<FieldInfo, object>> statics = new[] { typeof(MenuPage).Assembly, typeof(AdMobAndroid).Assembly }
		.SelectMany(a => a.GetTypes()).Where(t => t.Namespace != "UnityEngine" && !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null)))).ToList();

	// The config's fetched addresses point at a closed port of this machine, so that no test waits
	// on a name lookup; the fetches fail at once, as with no network.
	static readonly string resources = Offline();

	static string Offline()
	{
		string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "res-" + Guid.NewGuid())).FullName;
		string xml = File.ReadAllText(Path.Combine(Resources.folder, "allcomman.xml"));
		File.WriteAllText(Path.Combine(dir, "allcomman.xml"), Regex.Replace(xml, @"<(XmlUrl|BackUpXmlUrl|\w*IconImage)>https?://[^/<]+", "<$1>http://127.0.0.1:9"));
		return Resources.folder = dir;
	}

	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	static object Copy(object v) { Array a = v as Array; return a == null ? v : a.Clone(); }

	protected Harness()
	{
		foreach (KeyValuePair<FieldInfo, object> s in statics) s.Key.SetValue(null, Copy(s.Value));
		PlayerPrefs.file = prefs;
		PlayerPrefs.Reload();
		UnityEngine.Random.rng = new System.Random(7);
		Application.platform = RuntimePlatform.WindowsEditor;
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	// A new start of the program (the saved prefs are read again from the file).
	protected void Boot(string scene = "NewMenu")
	{
		PlayerPrefs.Save();
		foreach (KeyValuePair<FieldInfo, object> s in statics) s.Key.SetValue(null, Copy(s.Value));
		PlayerPrefs.Reload();
		Shell.Boot(scene);
	}

	// Runs host commands and returns what they printed.
	protected string Run(params string[] lines)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string line in lines) Shell.Run(line);
		return output.ToString().Substring(from);
	}

	protected string Printed { get { return output.ToString(); } }

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? Player.objects.Find(o => o.name == name);
	}
}
