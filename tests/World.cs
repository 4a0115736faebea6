using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A clean world for one test: the game's statics as at start, its own PlayerPrefs folder, the example's scenes.</summary>
public class World : IDisposable
{
	static readonly Dictionary<FieldInfo, object> initial = typeof(GameManager).Assembly.GetTypes()
		.Where(t => !t.IsGenericTypeDefinition)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.ToDictionary(f => f, f => f.GetValue(null));

	public readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	public World(Dictionary<string, int> prefs = null)
	{
		ResetStatics();
		Host.Out = null;
		Application.persistentDataPath = Data;
		PlayerPrefs.DeleteAll();
		if (prefs != null)
		{
			foreach (KeyValuePair<string, int> p in prefs) PlayerPrefs.SetInt(p.Key, p.Value);
			PlayerPrefs.Save();
		}
		Program.Start();
	}

	static void ResetStatics()
	{
		foreach (KeyValuePair<FieldInfo, object> f in initial) f.Key.SetValue(null, f.Value);
	}

	/// <summary>Quits, then starts the program again on the same saved data, as the player's next run.</summary>
	public World Restart()
	{
		Do("quit");
		ResetStatics();
		Program.Start();
		return this;
	}

	/// <summary>Buys the pro version from the world map, the market paying as only a test can make it.</summary>
	public World BuyPro()
	{
		In("Planets");
		Soomla.Store.SoomlaStore.PayNextPurchase();
		return Do("click LevelManager BuyElementPurchase", "wait 0.1");
	}

	/// <summary>Runs the player's commands, as typed at the start.</summary>
	public World Do(params string[] commands)
	{
		foreach (string c in commands) Program.Command(c);
		return this;
	}

	/// <summary>Goes to a scene as the intro would, then lets it start.</summary>
	public World In(string scene)
	{
		Do("wait 3");
		Application.LoadLevel(scene);
		return Do("wait 0.1");
	}

	public static GameObject Obj(string name) { return Host.FindAny(name); }
	public static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
	public static bool Active(string name) { return Obj(name).activeInHierarchy; }
	public static bool Printed(string s) { return Host.Printed.Any(l => l.Contains(s)); }
	public static int Count(string s) { return Host.Printed.Count(l => l.Contains(s)); }
	public static int Pref(string key) { return PlayerPrefs.GetInt(key, 0); }
	public static string Scene { get { return Application.loadedLevelName; } }

	public void Dispose()
	{
		try { Directory.Delete(Data, true); } catch (IOException) { }
	}
}
