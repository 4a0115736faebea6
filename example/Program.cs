// The start: plays the engine's part. It registers the scenes, loads "Intro" and reads commands from standard
// input, one a line, until the input ends or the game quits; then PlayerPrefs are saved.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		int i = Array.IndexOf(args, "--data");
		// The path is taken from the argument after "--data" and made absolute, and it is set
		// before Start() so the world Start builds already sees it; a trailing "--data" with no
		// value is ignored.
		if (i >= 0 && i + 1 < args.Length) Application.persistentDataPath = Path.GetFullPath(args[i + 1]);
		Start();
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null) Command(line);
		PlayerPrefs.Save();
	}

	/// <summary>Starts a clean world with the game's scenes, from its first scene.</summary>
	public static void Start()
	{
		// Reset also clears the scene registry, so RegisterAll must come after it and before the
		// first scene loads.
		Host.Reset();
		Scenes.RegisterAll();
		Host.LoadFirstScene("Intro");
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same on any machine; a bad number throws
	/// FormatException, which Command reports.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	/// <summary>
	/// Two decimals, e.g. 3.14159 becomes "3.14".
	/// </summary>
	static string N(float f) { return f.ToString("F2", CultureInfo.InvariantCulture); }

	public static void Command(string line)
	{
		// A null separator splits on any whitespace, and a line whose first word starts with "#"
		// is skipped.
		string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#")) return;
		// Files present before the command; any new file is reported once the command is done.
		string[] files = Files();
		try
		{
			switch (a[0])
			{
				// Host.Run rounds to whole frames, e.g. 0.5 s gives 30 frames of 1/60 s.
				case "wait": Host.Run(F(a[1])); break;
				// One frame is run so the tap is handled before the next command; "key" does the
				// same, while "stick" only sets the axes.
				case "tap": Host.Tap(F(a[1]), F(a[2])); Host.Frame(); break;
				// An enum name that is not a KeyCode throws ArgumentException and is reported as a
				// bad key; the match is case-sensitive.
				case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), a[1])); Host.Frame(); break;
				case "stick": Host.Stick(F(a[1]), F(a[2])); break;
				case "click": Click(a[1], a[2]); break;
				case "touch": case "part":
					GameObject x = Find(a[1]), y = Find(a[2]);
					// The optional fourth word names the collider type that Host.Touch should meet
					// with.
					if (x != null && y != null) { if (a[0] == "touch") Host.Touch(x, y, a.Length > 3 ? a[3] : null); else Host.Part(x, y); }
					break;
				case "move":
					GameObject m = Find(a[1]);
					if (m != null) m.transform.position = new Vector3(F(a[2]), F(a[3]), m.transform.position.z);
					break;
				// The rest of the line after the command word is used, so a name with spaces
				// works, e.g. "show  Main Camera " gives "Main Camera".
				case "show": Show(line.Substring(line.IndexOf(a[1], line.IndexOf(a[0]) + a[0].Length)).TrimEnd()); break;
				case "prefs":
					foreach (var p in PlayerPrefs.All()) Console.WriteLine("  " + p.Key + " = " + p.Value);
					break;
				case "quit": Application.Quit(); break;
				default: Console.WriteLine("? unknown command: " + a[0]); break;
			}
		}
		catch (IndexOutOfRangeException) { Console.WriteLine("? missing argument: " + line); }
		catch (FormatException) { Console.WriteLine("? bad number: " + line); }
		catch (ArgumentException) { Console.WriteLine("? bad key: " + line); }
		foreach (string f in Files().Except(files)) Host.Print("[file] written " + f);
	}

	static string[] Files()
	{
		string d = Application.persistentDataPath;
		// PlayerPrefs.txt is left out so saving the prefs is never reported as a new file.
		return Directory.Exists(d) ? Directory.GetFiles(d).Where(f => !f.EndsWith("PlayerPrefs.txt")).ToArray() : new string[0];
	}

	/// <summary>An active object by name; "name#2" is the second active object of that name.</summary>
	static GameObject Find(string name)
	{
		string[] n = name.Split('#');
		// "Ball#2" gives k = 2, so one match is skipped; a missing or non-numeric suffix gives 1,
		// and 0 or less skips none.
		int k = n.Length > 1 && int.TryParse(n[1], out int v) ? v : 1;
		GameObject g = Host.FindAll(n[0]).Where(o => o.activeInHierarchy).Skip(k - 1).FirstOrDefault();
		if (g == null) Console.WriteLine("? no active object named " + name);
		return g;
	}

	static void Click(string name, string method)
	{
		GameObject g = Find(name);
		if (g == null) return;
		// As on the device: a button that is not interactable, or any while the EventSystem is off, takes no press.
		Button button = g.GetComponent<Button>();
		GameObject events = Host.FindAny("EventSystem");
		if ((button != null && !button.interactable) || (events != null && !events.activeInHierarchy))
		{
			Console.WriteLine("? " + name + " can't be pressed now");
			return;
		}
		foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
		{
			// Only a public, parameterless instance method is accepted; the first component that
			// has one gets the call and no other is tried.
			MethodInfo mi = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (mi == null) continue;
			try { mi.Invoke(b, null); }
			catch (TargetInvocationException e) { Host.Print("[exception] " + b.GetType().Name + "." + method + ": " + e.InnerException); }
			return;
		}
		Console.WriteLine("? " + name + " has no public method " + method);
	}

	static void Show(string name)
	{
		// Unlike Find, this matches inactive objects too and takes no "#n" suffix.
		GameObject g = Host.FindAny(name);
		if (g == null) { Console.WriteLine("? no object named " + name); return; }
		string s = name + ": active=" + g.activeInHierarchy + " position=" + g.transform.position
			+ " rotation=" + N(g.transform.eulerAngles.z) + " scale=" + g.transform.localScale;
		Rigidbody2D rb = g.GetComponent<Rigidbody2D>();
		if (rb != null) s += " velocity=" + rb.velocity + " angularVelocity=" + N(rb.angularVelocity) + " mass=" + N(rb.mass);
		Camera cam = g.GetComponent<Camera>();
		if (cam != null) s += " size=" + N(cam.orthographicSize) + " fieldOfView=" + N(cam.fieldOfView);
		Text t = g.GetComponent<Text>() ?? g.GetComponentInChildren<Text>();
		if (t != null) s += " text=\"" + t.text + "\"" + (t.enabled ? "" : " hidden");
		Image im = g.GetComponent<Image>();
		if (im != null) s += " sprite=" + (im.sprite == null ? "none" : im.sprite.name) + " color=" + im.color;
		SpriteRenderer sr = g.GetComponent<SpriteRenderer>();
		if (sr != null) s += " sprite=" + (sr.sprite == null ? "none" : sr.sprite.name) + " color=" + sr.color + (sr.enabled ? "" : " hidden");
		Light l = g.GetComponent<Light>();
		if (l != null) s += " light=" + l.color;
		Console.WriteLine(s);
	}
}
