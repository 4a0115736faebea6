// Stand-in for the Unity engine's player loop: scenes, lifecycle messages, coroutines, invokes,
// the fixed step, contacts and input raised by the host (the example or a test).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal float waitUntil = -1;
		internal bool endOfFrame, nextFrame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class WaitForEndOfFrame { }

	/// <summary>The host's side of the engine: the example and the tests build scenes and feed input through it.</summary>
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<(Collider2D, Collider2D, bool)> contacts = new List<(Collider2D, Collider2D, bool)>();
		internal static Dictionary<Renderer, bool> visible = new Dictionary<Renderer, bool>();
		internal static bool loading;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<string> sceneOrder = new List<string>();
		static string pendingScene;

		public const float FrameTime = 1f / 60f;
		/// <summary>Everything the stand-ins printed, for a test to read.</summary>
		public static List<string> Printed = new List<string>();
		public static TextWriter Out = Console.Out;
		public static bool Quit;

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string name;
			public float at, repeat;
		}

		public static void Print(string line)
		{
			Printed.Add(line);
			Out?.WriteLine(line);
		}

		/// <summary>Forgets the whole world: objects, scenes, time, input and statics of the stand-ins.</summary>
		public static void Reset()
		{
			objects.Clear(); coroutines.Clear(); invokes.Clear(); toDestroy.Clear();
			contacts.Clear(); visible.Clear(); scenes.Clear(); sceneOrder.Clear(); Printed.Clear();
			pendingScene = null; loading = false; Quit = false;
			Time.Reset(); Input.Clear(); Application.loadedLevelName = ""; PlayerPrefs.Load();
			// The generator gets the same seed on every reset, so runs repeat exactly; Unity seeds
			// its generator differently on each run.
			Random.rng = new System.Random(1);
		}

		public static void RegisterScene(string name, Action build)
		{
			if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
			scenes[name] = build;
		}

		/// <summary>Builds an object that is kept out of the scene, as a prefab asset is.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in go.Subtree()) { objects.Remove(g); g.prefab = true; }
			return go;
		}

		/// <summary>Any object of the scene by name, active or not.</summary>
		public static GameObject FindAny(string name) { return objects.FirstOrDefault(g => g.name == name && !g.destroyed); }

		public static GameObject[] FindAll(string name) { return objects.Where(g => g.name == name && !g.destroyed).ToArray(); }

		public static void LoadFirstScene(string name) { LoadScene(name); }

		internal static void RequestLoad(string name) { pendingScene = name; }

		static void LoadScene(string name)
		{
			foreach (GameObject g in objects.ToList())
				if (!g.transform.root.gameObject.persistent) DestroyNow(g);
			Application.loadedLevelName = name;
			Print("[scene] " + name);
			loading = true;
			int before = objects.Count;
			if (scenes.TryGetValue(name, out Action build)) build();
			else Print("[scene] no builder for " + name + ": empty scene");
			loading = false;
			foreach (GameObject g in objects.Skip(before).ToList())
				if (g.activeInHierarchy && !g.destroyed) Activate(g);
			int index = sceneOrder.IndexOf(name);
			foreach (GameObject g in objects.ToList())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
					if (!g.destroyed) Call(b, "OnLevelWasLoaded", index);
		}

		internal static void Activate(GameObject g)
		{
			if (loading) return;
			foreach (Component c in g.components.ToList()) Wake(c);
		}

		internal static void Wake(Component c)
		{
			if (!(c is MonoBehaviour b) || c.destroyed || !c.gameObject.activeInHierarchy) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabled && !b.enabledCalled && !b.destroyed && b.gameObject.activeInHierarchy) { b.enabledCalled = true; Call(b, "OnEnable"); }
		}

		internal static void Deactivate(GameObject g)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (b.enabledCalled) { b.enabledCalled = false; Call(b, "OnDisable"); }
				coroutines.RemoveAll(c => c.owner == b);
			}
		}

		/// <summary>
		/// No OnDestroy message is sent to the destroyed scripts, unlike Unity, which sends it to
		/// scripts on objects that had been active.
		/// </summary>
		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (GameObject s in g.Subtree().Reverse().ToList())
				{
					if (s.activeInHierarchy) Deactivate(s);
					foreach (Component c in s.components) { c.destroyed = true; if (c is Renderer r) visible.Remove(r); }
					s.destroyed = true;
					objects.Remove(s);
				}
				g.transform.SetParent(null, false);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour b && b.enabledCalled) { b.enabledCalled = false; Call(b, "OnDisable"); }
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			coroutines.RemoveAll(co => co.owner == null || co.owner.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
			contacts.RemoveAll(p => p.Item1.destroyed || p.Item2.destroyed);
		}

		internal static MethodInfo FindMethod(Type t, string name, int args)
		{
			for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= args).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
				if (m != null) return m;
			}
			return null;
		}

		/// <summary>Sends a message as the engine does: any visibility, an IEnumerator result runs as a coroutine, an exception is logged.</summary>
		internal static void Call(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = FindMethod(b.GetType(), name, args.Length);
			if (m == null) return;
			try
			{
				object r = m.Invoke(b, args.Take(m.GetParameters().Length).ToArray());
				if (r is IEnumerator e) StartCoroutine(b, e, name);
			}
			catch (TargetInvocationException ex) { Print("[exception] " + b.GetType().Name + "." + name + ": " + ex.InnerException); }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e, string name)
		{
			Coroutine c = new Coroutine { owner = owner, name = name, routine = e };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.waitUntil = -1; c.endOfFrame = false; c.nextFrame = false;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception ex) { Print("[exception] coroutine of " + c.owner.GetType().Name + ": " + ex); more = false; }
			if (!coroutines.Contains(c)) return;
			if (!more) { coroutines.Remove(c); return; }
			object y = c.routine.Current;
			if (y is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
			else if (y is WaitForEndOfFrame) c.endOfFrame = true;
			else c.nextFrame = true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!coroutines.Contains(c) || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) continue;
				bool ready = endOfFrame ? c.endOfFrame
					: c.nextFrame || (c.waitUntil >= 0 && Time.time >= c.waitUntil);
				if (ready) Step(c);
			}
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return objects.ToList().Where(g => g.activeInHierarchy && !g.destroyed)
				.SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(b => b.enabled && b.awoken && !b.destroyed);
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour b in Running())
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
		}

		/// <summary>Runs one frame of 1/60 s.</summary>
		public static void Frame()
		{
			Time.unscaledDeltaTime = FrameTime;
			float dt = Time.deltaTime = FrameTime * Time.timeScale;
			RunStarts();
			if (Input.tapPending) { Input.tapPending = false; MouseDown(); }
			Time.fixedAccumulator += Time.deltaTime;
			while (Time.fixedAccumulator >= Time.fixedDeltaTime)
			{
				Time.fixedAccumulator -= Time.fixedDeltaTime;
				// Inside the fixed step deltaTime is the step's own.
				Time.deltaTime = Time.fixedDeltaTime;
				Physics2D.Step(Time.fixedDeltaTime);
				foreach ((Collider2D a, Collider2D b, bool trigger) in contacts.ToList()) Contact(a, b, "Stay", trigger);
				foreach (MonoBehaviour b in Running()) Call(b, "FixedUpdate");
			}
			Time.deltaTime = dt;
			Time.time += Time.deltaTime;
			RunStarts();
			foreach (MonoBehaviour b in Running()) if (b.started) Call(b, "Update");
			RunCoroutines(false);
			foreach (Invocation i in invokes.OrderBy(i => i.at).ToList())
			{
				if (i.at > Time.time || !invokes.Contains(i) || !i.owner.gameObject.activeInHierarchy) continue;
				if (i.repeat < 0) invokes.Remove(i); else i.at += Math.Max(i.repeat, FrameTime);
				Call(i.owner, i.name);
			}
			foreach (MonoBehaviour b in Running()) if (b.started) Call(b, "LateUpdate");
			CheckVisibility();
			RunCoroutines(true);
			while (toDestroy.Count > 0) { Object o = toDestroy[0]; toDestroy.RemoveAt(0); DestroyNow(o); }
			Input.EndFrame();
			// A load asked for while a scene loads replaces that scene before its first frame.
			while (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
		}

		/// <summary>Runs frames for the given seconds, stopping if the game quits.</summary>
		public static void Run(float seconds)
		{
			int n = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < n && !Quit; i++) Frame();
		}

		static void CheckVisibility()
		{
			Camera cam = Camera.main;
			foreach (Renderer r in objects.ToList().Where(g => g.activeInHierarchy && !g.destroyed).SelectMany(g => g.components.OfType<Renderer>()).ToList())
			{
				bool now = r.enabled && cam != null && cam.Sees(r.transform);
				visible.TryGetValue(r, out bool was);
				if (now == was) continue;
				visible[r] = now;
				foreach (MonoBehaviour b in r.gameObject.components.OfType<MonoBehaviour>().ToList())
					Call(b, now ? "OnBecameVisible" : "OnBecameInvisible");
			}
		}

		// ---- input raised by the host ----
		public static void Tap(float x, float y) { Input.SetTap(x, y); }
		public static void Key(KeyCode k) { Input.keys.Add(k); }
		public static void Stick(float x, float y) { Input.axes["Horizontal"] = x; Input.axes["Vertical"] = y; }

		static void MouseDown()
		{
			Camera cam = Camera.main;
			if (cam == null) return;
			Vector2 p = cam.ScreenToWorldPoint(Input.mousePosition);
			// Every enabled collider under the point gets OnMouseDown, even where colliders
			// overlap; Unity sends it only to the object its ray hits first.
			foreach (Collider2D c in objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).ToList())
				if (c.enabled && c.OverlapPoint(p))
					foreach (MonoBehaviour b in c.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(b, "OnMouseDown");
		}

		// ---- contacts raised by the host, as the physics would ----
		/// <summary>The object's first enabled collider, or its first where none is on.</summary>
		static Collider2D Met(GameObject g) { return g.GetComponents<Collider2D>().FirstOrDefault(c => c.enabled) ?? g.GetComponent<Collider2D>(); }

		/// <summary>The object's first enabled collider of the named type, or none.</summary>
		static Collider2D Met(GameObject g, string type) { return type == null ? null : g.GetComponents<Collider2D>().FirstOrDefault(c => c.enabled && c.GetType().Name == type); }

		/// <summary>With a collider type, the first of the two objects that has one enabled meets with it.</summary>
		public static void Touch(GameObject a, GameObject b, string type = null)
		{
			Collider2D ta = Met(a, type), tb = ta == null ? Met(b, type) : null;
			if (type != null && ta == null && tb == null) { Print("[physics] " + a.name + " and " + b.name + " have no enabled " + type); return; }
			Collider2D ca = ta ?? Met(a), cb = tb ?? Met(b);
			if (ca == null || cb == null) { Print("[physics] " + a.name + " or " + b.name + " has no collider"); return; }
			// Contacts raised here need no Rigidbody2D on either object; in Unity a pair of
			// colliders with no body between them raises no contact messages.
			bool trigger = ca.isTrigger || cb.isTrigger;
			contacts.RemoveAll(p => p.Item1.gameObject == a && p.Item2.gameObject == b);
			contacts.Add((ca, cb, trigger));
			Contact(ca, cb, "Enter", trigger);
		}

		public static void Part(GameObject a, GameObject b)
		{
			// The contact ends as it began, between the colliders it met, a trigger or a collision, whatever they became meanwhile.
			int i = contacts.FindIndex(p => p.Item1.gameObject == a && p.Item2.gameObject == b);
			if (i < 0) return;
			(Collider2D ca, Collider2D cb, bool trigger) = contacts[i];
			contacts.RemoveAt(i);
			Contact(ca, cb, "Exit", trigger);
		}

		static void Contact(Collider2D a, Collider2D b, string phase, bool trigger)
		{
			if (!a.enabled || !b.enabled || a.destroyed || b.destroyed || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) return;
			Send(a, b, phase, trigger);
			if (!b.destroyed && !a.destroyed) Send(b, a, phase, trigger);
		}

		static void Send(Collider2D self, Collider2D other, string phase, bool trigger)
		{
			object arg = trigger ? other : new Collision2D(other, self);
			foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (m.enabled || phase != "Stay") Call(m, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", arg);
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CloneTree(src, map);
			foreach (KeyValuePair<object, object> p in map.ToList())
				if (p.Key is Component c) CopyFields(c, p.Value, map);
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
			if (!loading) foreach (GameObject g in copy.Subtree().ToList()) if (g.activeInHierarchy) Activate(g);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			// Every copied child is also named with "(Clone)", whereas Unity adds it to the root
			// copy only.
			GameObject g = new GameObject(src.name + "(Clone)", src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			g.SetActiveSilently(src.activeSelf);
			g.tag = src.tag; g.layer = src.layer;
			map[src] = g; map[src.transform] = g.transform;
			foreach (Component c in src.components.Where(c => !(c is Transform)))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.go = g; g.components.Add(n); map[c] = n;
			}
			foreach (Transform child in src.transform.children.ToList())
			{
				GameObject cg = CloneTree(child.gameObject, map);
				cg.transform.SetParent(g.transform, false);
			}
			return g;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// As the engine serializes them: the scripts' public fields and the built-in components' state.
					if (f.IsNotSerialized || (!f.IsPublic && f.DeclaringType.Assembly != typeof(Object).Assembly)) continue;
					object v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out object m)) v = m;
					else if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
					{
						Array a2 = (Array)arr.Clone();
						for (int i = 0; i < a2.Length; i++) if (a2.GetValue(i) is Object e && map.TryGetValue(e, out object me)) a2.SetValue(me, i);
						v = a2;
					}
					// A list, an array of plain values or an instance of a serializable class ends
					// up shared by reference between original and copy; Unity gives the copy its
					// own.
					f.SetValue(to, v);
				}
		}
	}
}
