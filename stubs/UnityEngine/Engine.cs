// Stand-in for the Unity engine's player loop: scene loading from a table that the host
// registers, the message order (Awake, OnEnable, Start, Update, OnDisable, OnDestroy), scene
// fields filled as a scene file would, coroutines, Invoke and the clock. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>A scene of the table: its root scripts and the values its scripts cannot run without.</summary>
	public class SceneDef
	{
		public Type[] roots;
		/// <summary>Runs after the roots are made and their fields filled, before any Awake.</summary>
		public Action<GameObject> setup;
	}

	public static class Engine
	{
		static readonly Dictionary<string, SceneDef> scenes = new Dictionary<string, SceneDef> ();
		static readonly List<GameObject> roots = new List<GameObject> ();
		static readonly List<GameObject> kept = new List<GameObject> ();
		static readonly List<Behaviour> awake = new List<Behaviour> ();
		static readonly List<Behaviour> toStart = new List<Behaviour> ();
		static readonly List<Coroutine> routines = new List<Coroutine> ();
		static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly List<Object> toDestroy = new List<Object> ();
		static readonly List<Component> loadingAdded = new List<Component> ();
		static readonly List<Action> later = new List<Action> ();
		static bool loading;
		static string pendingLoad;

		/// <summary>Scripts whose Awake runs before any other script's in a scene (the shared singletons).</summary>
		public static readonly HashSet<string> awakeFirst = new HashSet<string> ();
		/// <summary>Array lengths of scene fields, "Type.field" → length; other arrays start empty.</summary>
		public static readonly Dictionary<string, int> arrayLengths = new Dictionary<string, int> ();
		/// <summary>Every log line since the host last took them.</summary>
		public static readonly List<string> log = new List<string> ();
		/// <summary>Exceptions thrown by scripts, as Unity would log them.</summary>
		public static readonly List<Exception> errors = new List<Exception> ();
		public static float time, deltaTime = 0.02f;
		public static string loadedLevelName = "";
		public static bool quitRequested;

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at, repeat;
		}

		public static void RegisterScene (string name, SceneDef def)
		{
			scenes [name] = def;
		}

		/// <summary>Forgets every object, scene and pending work (tests start from here).</summary>
		public static void Reset ()
		{
			foreach (GameObject go in roots.Concat (kept).ToArray ())
				DestroyNow (go);
			roots.Clear ();
			kept.Clear ();
			awake.Clear ();
			toStart.Clear ();
			routines.Clear ();
			invokes.Clear ();
			toDestroy.Clear ();
			later.Clear ();
			log.Clear ();
			errors.Clear ();
			pendingLoad = null;
			loadedLevelName = "";
			quitRequested = false;
			Application.internetReachable = true;
			Input.held.Clear ();
		}

		/// <summary>Runs an action on the main thread on the next frame (a plug-in's callback).</summary>
		public static void Later (Action a)
		{
			later.Add (a);
		}

		public static void LoadLevel (string name)
		{
			pendingLoad = name;
		}

		/// <summary>Ends the game: each active script is sent OnApplicationQuit.</summary>
		internal static void Quit ()
		{
			quitRequested = true;
			foreach (MonoBehaviour b in AllBehaviours ().ToArray ())
				if (b.isActiveAndEnabled)
					Send (b, "OnApplicationQuit", null);
		}

		/// <summary>True while a scene load, a Start or a reply from the network is still to come.</summary>
		public static bool Busy {
			get {
				return pendingLoad != null || toStart.Count > 0 || toDestroy.Count > 0 || later.Count > 0 ||
					routines.Any (r => !r.done && !r.stopped && r.waitingOn is WWW);
			}
		}

		/// <summary>One frame: a pending load, Starts, Updates, coroutines, Invokes, then destruction.</summary>
		public static void Step (float dt)
		{
			deltaTime = dt;
			time += dt;
			if (pendingLoad != null) {
				string name = pendingLoad;
				pendingLoad = null;
				DoLoad (name);
			}
			RunStarts ();
			foreach (MonoBehaviour b in AllBehaviours ().ToArray ())
				if (b.isActiveAndEnabled && started.Contains (b))
					Send (b, "Update", null);
			RunRoutines ();
			RunInvokes ();
			foreach (Action a in later.ToArray ()) {
				later.Remove (a);
				Call (() => { a (); return null; });
			}
			FlushDestroy ();
			Input.heldBefore.Clear ();
			Input.heldBefore.UnionWith (Input.held);
			Input.held.Clear ();
		}

		static readonly HashSet<Behaviour> started = new HashSet<Behaviour> ();

		static void RunStarts ()
		{
			while (toStart.Count > 0) {
				Behaviour b = toStart [0];
				toStart.RemoveAt (0);
				if (b.destroyed || started.Contains (b))
					continue;
				if (!b.isActiveAndEnabled)
					continue;
				started.Add (b);
				Send (b, "Start", null);
			}
		}

		static void DoLoad (string name)
		{
			SceneDef def;
			if (!scenes.TryGetValue (name, out def))
				throw new InvalidOperationException ("scene not in the table: " + name);
			foreach (GameObject go in roots.ToArray ())
				DestroyNow (go);
			roots.Clear ();
			toStart.Clear ();
			routines.RemoveAll (r => !kept.Contains (r.owner.gameObject));
			invokes.RemoveAll (i => !kept.Contains (i.owner.gameObject));
			toDestroy.Clear ();
			loadedLevelName = name;
			loading = true;
			loadingAdded.Clear ();
			GameObject sceneRoot = new GameObject (name);
			foreach (Type t in def.roots)
				new GameObject (t.Name, sceneRoot.transform).AddComponent (t);
			if (def.setup != null)
				def.setup (sceneRoot);
			loading = false;
			List<Component> added = loadingAdded.ToList ();
			loadingAdded.Clear ();
			foreach (Component c in added.Where (c => awakeFirst.Contains (c.GetType ().Name)))
				Wake (c);
			foreach (Component c in added.Where (c => !awakeFirst.Contains (c.GetType ().Name)))
				Wake (c);
		}

		internal static void AddRoot (GameObject go)
		{
			if (!roots.Contains (go))
				roots.Add (go);
		}

		internal static void RemoveRoot (GameObject go)
		{
			roots.Remove (go);
		}

		internal static void KeepOnLoad (GameObject go)
		{
			roots.Remove (go);
			if (!kept.Contains (go))
				kept.Add (go);
		}

		public static IEnumerable<GameObject> AllObjects ()
		{
			foreach (GameObject r in roots.ToArray ())
				foreach (GameObject g in Walk (r))
					yield return g;
		}

		static IEnumerable<GameObject> Walk (GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.children.ToArray ())
				foreach (GameObject g in Walk (c.gameObject))
					yield return g;
		}

		static IEnumerable<MonoBehaviour> AllBehaviours ()
		{
			foreach (GameObject g in roots.Concat (kept).ToArray ().SelectMany (Walk))
				foreach (Component c in g.components.ToArray ())
					if (c is MonoBehaviour m && !m.destroyed)
						yield return m;
		}

		/// <summary>An active object whose name or path (from its scene root, or a tail of it) is the one given.</summary>
		public static GameObject FindByName (string name)
		{
			return AllObjects ().FirstOrDefault (g => g.activeInHierarchy && (g.name == name || g.path == name || g.path.EndsWith ("/" + name)));
		}

		// ---- components and messages

		internal static void ComponentAdded (Component c)
		{
			if (c is MonoBehaviour m)
				FillFields (m);
			if (loading)
				loadingAdded.Add (c);
			else
				Wake (c);
		}

		static void Wake (Component c)
		{
			if (!(c is Behaviour b) || c.destroyed || !c.gameObject.activeInHierarchy || awake.Contains (b))
				return;
			awake.Add (b);
			Send (b, "Awake", null);
			if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) {
				Send (b, "OnEnable", null);
				toStart.Add (b);
			}
		}

		internal static void ActiveChanged (GameObject go, bool active)
		{
			foreach (GameObject g in Walk (go).ToArray ()) {
				// go itself was just switched; below it, only what stays active under go is told
				bool on = true;
				for (Transform t = g.transform; t != go.transform; t = t.parent)
					on &= t.gameObject.activeSelfValue;
				if (!on)
					continue;
				foreach (Component c in g.components.ToArray ()) {
					if (!(c is Behaviour b) || c.destroyed)
						continue;
					if (active) {
						if (!awake.Contains (b))
							Wake (b);
						else if (b.enabled) {
							Send (b, "OnEnable", null);
							if (!started.Contains (b))
								toStart.Add (b);
						}
					} else if (awake.Contains (b) && b.enabled)
						Send (b, "OnDisable", null);
				}
				if (!active)
					routines.RemoveAll (r => r.owner.gameObject == g);
			}
		}

		internal static void EnabledChanged (Behaviour b, bool enabled)
		{
			if (!b.gameObject.activeInHierarchy)
				return;
			if (!awake.Contains (b)) {
				if (enabled)
					Wake (b);
				return;
			}
			Send (b, enabled ? "OnEnable" : "OnDisable", null);
			if (enabled && !started.Contains (b))
				toStart.Add (b);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		internal static MethodInfo FindMethod (Type t, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue ((t, name), out m))
				return m;
			for (Type x = t; x != null && m == null; x = x.BaseType)
				m = x.GetMethods (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (mi => mi.Name == name);
			methods [(t, name)] = m;
			return m;
		}

		/// <summary>Sends a message by name, as Unity does; an exception is logged and the frame goes on.</summary>
		public static bool Send (Component c, string name, object value)
		{
			MethodInfo m = FindMethod (c.GetType (), name);
			if (m == null)
				return false;
			object[] args = m.GetParameters ().Length == 0 ? null : new [] { value };
			object result = Call (() => m.Invoke (c, args));
			if (result is IEnumerator e && c is MonoBehaviour mb)
				StartCoroutine (mb, e);
			return true;
		}

		/// <summary>Runs script code; an exception is logged and kept, as the engine's console would show it.</summary>
		public static object Call (Func<object> f)
		{
			try {
				return f ();
			} catch (Exception e) {
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				errors.Add (inner);
				Debug.LogError (inner.GetType ().Name + ": " + inner.Message + "\n" + inner.StackTrace);
				return null;
			}
		}

		// ---- scene fields

		static bool IsSceneType (Type t)
		{
			return t == typeof (GameObject) || typeof (Component).IsAssignableFrom (t) ||
				t == typeof (AudioClip) || typeof (Texture).IsAssignableFrom (t);
		}

		/// <summary>
		/// What a scene file would have filled: a null scene field gets a new child named after the
		/// field carrying that component; a script already in the scene is reused; a field whose
		/// name holds "Prefab" gets a prefab outside the scene; art gets a blank placeholder.
		/// </summary>
		static void FillFields (MonoBehaviour owner)
		{
			Type type = owner.GetType ();
			if (type.Assembly == typeof (Engine).Assembly)
				return;
			List<object> used = new List<object> ();
			foreach (FieldInfo f in Fields (type)) {
				Type ft = f.FieldType;
				object value = f.GetValue (owner);
				if (ft.IsArray && IsSceneType (ft.GetElementType ())) {
					if (value != null)
						continue;
					int n;
					arrayLengths.TryGetValue (type.Name + "." + f.Name, out n);
					Array arr = Array.CreateInstance (ft.GetElementType (), n);
					for (int i = 0; i < n; i++)
						arr.SetValue (Make (owner, ft.GetElementType (), f.Name + "_" + i, used), i);
					f.SetValue (owner, arr);
				} else if (IsSceneType (ft) && (value == null || (value is Object o && o.destroyed))) {
					f.SetValue (owner, Make (owner, ft, f.Name, used));
				}
			}
		}

		static IEnumerable<FieldInfo> Fields (Type type)
		{
			List<FieldInfo> list = new List<FieldInfo> ();
			for (Type t = type; t != null && t != typeof (MonoBehaviour); t = t.BaseType)
				list.InsertRange (0, t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where (f => f.IsPublic || f.GetCustomAttribute<SerializeField> () != null));
			return list;
		}

		static object Make (MonoBehaviour owner, Type t, string name, List<object> used)
		{
			object made;
			if (t == typeof (AudioClip) || typeof (Texture).IsAssignableFrom (t)) {
				Object asset = (Object)Activator.CreateInstance (t);
				asset.name = name;
				made = asset;
			} else if (t == typeof (GameObject) && name.IndexOf ("prefab", StringComparison.OrdinalIgnoreCase) >= 0) {
				made = new GameObject (name, null, true);
			} else {
				// A copied prefab already holds the child its field names.
				Transform child = owner.transform.children.FirstOrDefault (c => c.gameObject.name == name && !c.destroyed);
				GameObject go = child != null ? child.gameObject : null;
				if (t == typeof (GameObject) || t == typeof (Transform)) {
					go = go ?? new GameObject (name, owner.transform);
					made = t == typeof (Transform) ? (object)go.transform : go;
				} else {
					Component existing = go != null ? go.Find (t) : null;
					if (existing == null && go == null && t.Assembly != typeof (Engine).Assembly)
						existing = AllObjects ().SelectMany (g => g.components).FirstOrDefault (c => t.IsInstanceOfType (c) && !c.destroyed && !used.Contains (c) && c != owner);
					made = existing ?? (go ?? new GameObject (name, owner.transform)).AddComponent (t);
				}
			}
			used.Add (made);
			return made;
		}

		/// <summary>A copy of a prefab under parent: its name and components, its children copied too.</summary>
		public static GameObject Instantiate (GameObject prefab, GameObject parent)
		{
			bool wasLoading = loading;
			loading = true;
			GameObject copy = Copy (prefab, parent == null ? null : parent.transform);
			loading = wasLoading;
			if (!loading) {
				List<Component> added = loadingAdded.ToList ();
				loadingAdded.Clear ();
				foreach (Component c in added)
					Wake (c);
			}
			return copy;
		}

		static GameObject Copy (GameObject src, Transform parent)
		{
			GameObject go = new GameObject (src.name, parent);
			go.activeSelfValue = src.activeSelfValue;
			go.tag = src.tag;
			foreach (Transform child in src.transform.children.ToArray ())
				Copy (child.gameObject, go.transform);
			foreach (Component c in src.components.Skip (1)) {
				Component n = go.AddComponent (c.GetType ());
				foreach (FieldInfo f in Fields (c.GetType ()).Where (f => f.FieldType.IsValueType || f.FieldType == typeof (string)))
					f.SetValue (n, f.GetValue (c));
			}
			return go;
		}

		// ---- destruction

		internal static void Destroy (Object o)
		{
			if (o != null && !toDestroy.Contains (o))
				toDestroy.Add (o);
		}

		static void FlushDestroy ()
		{
			while (toDestroy.Count > 0) {
				Object o = toDestroy [0];
				toDestroy.RemoveAt (0);
				if (o is GameObject go)
					DestroyNow (go);
				else if (o is Component c && !c.destroyed)
					DestroyComponent (c);
				else
					o.destroyed = true;
			}
		}

		static void DestroyNow (GameObject go)
		{
			if (go.destroyed)
				return;
			foreach (Transform child in go.transform.children.ToArray ())
				DestroyNow (child.gameObject);
			foreach (Component c in go.components.Skip (1).ToArray ()) // the Transform (first) stays: the scripts' OnDisable/OnDestroy still use it
				DestroyComponent (c);
			go.destroyed = true;
			if (go.transform.parent != null)
				go.transform.parent.children.Remove (go.transform);
			roots.Remove (go);
			kept.Remove (go);
		}

		static void DestroyComponent (Component c)
		{
			if (c is Behaviour b && awake.Contains (b)) {
				if (b.enabled && b.gameObject.activeInHierarchy)
					Send (b, "OnDisable", null);
				Send (b, "OnDestroy", null);
				awake.Remove (b);
				started.Remove (b);
			}
			c.destroyed = true;
			c.gameObject.components.Remove (c);
			if (c is MonoBehaviour m) {
				routines.RemoveAll (r => r.owner == m);
				invokes.RemoveAll (i => i.owner == m);
			}
		}

		// ---- coroutines and Invoke

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator e)
		{
			Coroutine r = new Coroutine (owner, e);
			routines.Add (r);
			Advance (r);
			return r;
		}

		static bool Ready (Coroutine r)
		{
			object w = r.waitingOn;
			if (w is WaitForSeconds)
				return time >= r.resumeAt;
			if (w is WWW www)
				return www.isDone;
			if (w is Coroutine c)
				return c.done || c.stopped;
			return true;
		}

		static void RunRoutines ()
		{
			foreach (Coroutine r in routines.ToArray ()) {
				if (r.done || r.stopped || r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) {
					routines.Remove (r);
					continue;
				}
				if (Ready (r))
					Advance (r);
			}
		}

		static void Advance (Coroutine r)
		{
			while (r.stack.Count > 0) {
				IEnumerator e = r.stack.Peek ();
				bool more = (bool)(Call (() => e.MoveNext ()) ?? false);
				if (!more) {
					r.stack.Pop ();
					continue;
				}
				object y = e.Current;
				if (y is IEnumerator nested) {
					r.stack.Push (nested);
					continue;
				}
				r.waitingOn = y;
				if (y is WaitForSeconds w)
					r.resumeAt = time + w.seconds;
				return;
			}
			r.done = true;
			routines.Remove (r);
		}

		internal static void Invoke (MonoBehaviour owner, string method, float delay, float repeat)
		{
			invokes.Add (new Invocation { owner = owner, method = method, at = time + delay, repeat = repeat });
		}

		internal static void CancelInvoke (MonoBehaviour owner, string method)
		{
			invokes.RemoveAll (i => i.owner == owner && (method == null || i.method == method));
		}

		static void RunInvokes ()
		{
			foreach (Invocation i in invokes.ToArray ()) {
				if (time < i.at || !invokes.Contains (i))
					continue;
				if (i.repeat > 0)
					i.at += i.repeat;
				else
					invokes.Remove (i);
				if (!i.owner.destroyed && i.owner.isActiveAndEnabled)
					Send (i.owner, i.method, null);
			}
		}
	}
}
