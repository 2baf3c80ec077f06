// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour). It renders nothing: it keeps names, the hierarchy,
// active state and components, and sends the engine's messages through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = ReferenceEquals (a, null) || a.destroyed;
			bool bNull = ReferenceEquals (b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return o != null;
		}

		public static void Destroy (Object o)
		{
			Engine.Destroy (o);
		}

		/// <summary>
		/// The delay is ignored: the object goes at the end of this frame, unlike Unity, which
		/// waits t seconds.
		/// </summary>
		public static void Destroy (Object o, float t)
		{
			Engine.Destroy (o);
		}

		public static void DestroyImmediate (Object o)
		{
			// Deferred to the end of the frame like Destroy, unlike Unity, which destroys at once.
			Engine.Destroy (o);
		}

		public static void DontDestroyOnLoad (Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null)
				Engine.KeepOnLoad (go);
		}

		public override string ToString ()
		{
			// Gives the bare name, unlike Unity, which adds the type in parentheses.
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfValue = true;
		internal bool isPrefab;
		/// <summary>
		/// Any string is accepted, unlike Unity, where setting a tag that is not defined throws.
		/// </summary>
		public string tag = "Untagged";

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name) : this (name, null)
		{
		}

		internal GameObject (string name, Transform parent, bool prefab = false)
		{
			this.name = name;
			isPrefab = prefab;
			Transform t = new Transform ();
			t.gameObject = this;
			components.Add (t);
			if (parent != null)
				t.SetParentInternal (parent);
			else if (!prefab)
				Engine.AddRoot (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy {
			get {
				if (destroyed || !activeSelfValue)
					return false;
				Transform p = transform.parent;
				if (p == null)
					return !isPrefab;
				return p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive (bool value)
		{
			if (value == activeSelfValue)
				return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			bool now = activeInHierarchy;
			if (was != now)
				Engine.ActiveChanged (this, now);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			Engine.ComponentAdded (c);
			return c;
		}

		/// <summary>Looks a component up without creating it.</summary>
		internal Component Find (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c) && !c.destroyed)
					return c;
			return null;
		}

		/// <summary>As a scene file would have held it: a missing component is created.</summary>
		public T GetComponent<T> ()
		{
			return (T)(object)GetComponent (typeof (T));
		}

		/// <summary>
		/// Unity returns null when no such component exists; here one is added instead.
		/// </summary>
		public Component GetComponent (Type type)
		{
			Component c = Find (type);
			if (c == null && typeof (Component).IsAssignableFrom (type) && !type.IsAbstract)
				c = AddComponent (type);
			return c;
		}

		/// <summary>The component on this object or the nearest parent; a missing one is created here.</summary>
		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				Component c = t.gameObject.Find (typeof (T));
				if (c != null)
					return (T)(object)c;
			}
			return GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			T[] all = GetComponentsInChildren<T> ();
			return all.Length > 0 ? all [0] : default (T);
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return GetComponentsInChildren<T> (false);
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			List<T> list = new List<T> ();
			Collect (this, includeInactive, list);
			return list.ToArray ();
		}

		static void Collect<T> (GameObject go, bool includeInactive, List<T> list)
		{
			if (go.destroyed || (!includeInactive && !go.activeSelfValue))
				return;
			foreach (Component c in go.components)
				if (c is T t && !c.destroyed)
					list.Add (t);
			foreach (Transform child in go.transform.children.ToArray ())
				Collect (child.gameObject, includeInactive, list);
		}

		/// <summary>An active object by name or path; a missing one is created at the root.</summary>
		public static GameObject Find (string name)
		{
			// Unity returns null when nothing matches.
			GameObject go = Engine.FindByName (name);
			return go ?? new GameObject (name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.AllObjects ().Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}

		/// <summary>The object's path from its scene root, as the host prints it.</summary>
		public string path {
			get {
				Transform p = transform.parent;
				return p == null ? name : p.gameObject.path + "/" + name;
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent (type);
		}

		public T GetComponentInParent<T> ()
		{
			return gameObject.GetComponentInParent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return gameObject.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return gameObject.GetComponentsInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			return gameObject.GetComponentsInChildren<T> (includeInactive);
		}

	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform _parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return _parent; }
			set { SetParent (value); }
		}

		public Vector3 position {
			// Only offsets are summed; unlike Unity, the parents' scale and rotation are not
			// applied.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public void SetParent (Transform p)
		{
			SetParent (p, true);
		}

		public void SetParent (Transform p, bool worldPositionStays)
		{
			// worldPositionStays is ignored: localPosition is kept, so the world position follows
			// the new parent, unlike Unity's default, which keeps it.
			bool was = gameObject.activeInHierarchy;
			if (_parent == null)
				Engine.RemoveRoot (gameObject);
			SetParentInternal (p);
			if (p == null)
				Engine.AddRoot (gameObject);
			bool now = gameObject.activeInHierarchy;
			if (was != now)
				Engine.ActiveChanged (gameObject, now);
		}

		internal void SetParentInternal (Transform p)
		{
			if (_parent != null)
				_parent.children.Remove (this);
			_parent = p;
			if (p != null) {
				p.children.Add (this);
				gameObject.isPrefab = p.gameObject.isPrefab;
			}
		}

		/// <summary>A child by name or path ("a/b"); as a scene file would have held it, a missing one is created.</summary>
		public Transform Find (string n)
		{
			// Unity returns null when a part of the path is not found.
			Transform t = this;
			foreach (string part in n.Split ('/')) {
				Transform next = t.children.FirstOrDefault (c => c.gameObject.name == part && !c.destroyed);
				if (next == null)
					next = new GameObject (part, t).transform;
				t = next;
			}
			return t;
		}

		public Transform FindChild (string n)
		{
			return Find (n);
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToArray ().GetEnumerator ();
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value)
					return;
				_enabled = value;
				Engine.EnabledChanged (this, value);
			}
		}

		public bool isActiveAndEnabled { get { return _enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message)
		{
			Debug.Log (message);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Engine.StartCoroutine (this, routine);
		}

		public void Invoke (string method, float time)
		{
			Engine.Invoke (this, method, time, -1);
		}

		public void InvokeRepeating (string method, float time, float repeatRate)
		{
			Engine.Invoke (this, method, time, repeatRate);
		}

		public void CancelInvoke ()
		{
			Engine.CancelInvoke (this, null);
		}

		public void CancelInvoke (string method)
		{
			Engine.CancelInvoke (this, method);
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal object waitingOn;
		internal float resumeAt;
		internal bool done, stopped;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push (routine);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, unlike Unity, which adds the required component along with the
		/// script.
		/// </summary>
		public RequireComponent (Type t)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menu)
		{
		}
	}
}
