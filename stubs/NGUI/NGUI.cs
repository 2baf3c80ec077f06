// Stand-in for the NGUI library: its widgets hold their values (text, sprite names, input values,
// toggles, sliders) and fire their delegates on the clicks that the host sends; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width = 100, height = 100, depth;

	public Vector2 localSize { get { return new Vector2 (width, height); } }

	public void MakePixelPerfect ()
	{
	}
}

public class UILabel : UIWidget
{
	public string text = "";
	public Vector4 border;
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public Vector4 baseClipRegion;
	public Vector2 clipOffset;
}

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition ()
	{
	}

	public void MoveRelative (Vector3 relative)
	{
		transform.localPosition = transform.localPosition + relative;
	}
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UISpriteAnimation : MonoBehaviour
{
	public bool isPlaying { get; private set; }

	public void Play ()
	{
		isPlaying = true;
	}

	public void Pause ()
	{
		isPlaying = false;
	}

	public void ResetToBeginning ()
	{
	}
}

public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate> ();

	/// <summary>An enabled tween plays once it starts, as in a scene.</summary>
	void Start ()
	{
		Play ();
	}

	public void ResetToBeginning ()
	{
	}

	/// <summary>Runs to its end at once and fires onFinished on the next frame.</summary>
	public void Play ()
	{
		Invoke ("Finish", duration);
	}

	public void PlayForward ()
	{
		Play ();
	}

	void Finish ()
	{
		EventDelegate.Execute (onFinished);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
}

public class UIInput : MonoBehaviour
{
	public string value = "";
}

/// <summary>A button: a click runs its onClick delegates (the inspector's bindings).</summary>
public class UIButton : MonoBehaviour
{
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate> ();
	public string normalSprite, pressedSprite;
	public bool isEnabled = true;

	void OnClick ()
	{
		if (!isEnabled)
			return;
		current = this;
		EventDelegate.Execute (onClick);
		current = null;
	}
}

/// <summary>A toggle: a click turns it on (off again where it has no group); onChange fires on a change, and once at start for a toggle that starts on.</summary>
public class UIToggle : MonoBehaviour
{
	public static UIToggle current;
	public int group;
	public bool startsActive;
	public bool optionCanBeNone;
	public List<EventDelegate> onChange = new List<EventDelegate> ();
	bool state;
	bool started;

	public bool value {
		get { return started ? state : startsActive; }
		set {
			if (!started) {
				startsActive = value;
				return;
			}
			Apply (value);
		}
	}

	public void Set (bool on)
	{
		value = on;
	}

	void Start ()
	{
		started = true;
		state = startsActive;
		if (state)
			Fire ();
	}

	void Apply (bool on)
	{
		if (on == state)
			return;
		state = on;
		if (on && group != 0)
			foreach (UIToggle other in FindObjects ().Where (t => t != this && t.group == group && t.state))
				other.Apply (false);
		Fire ();
	}

	void Fire ()
	{
		UIToggle prev = current;
		current = this;
		EventDelegate.Execute (onChange);
		current = prev;
	}

	static IEnumerable<UIToggle> FindObjects ()
	{
		return Engine.AllObjects ().SelectMany (g => g.GetComponentsInChildren<UIToggle> (true)).Distinct ();
	}

	void OnClick ()
	{
		if (group == 0 || optionCanBeNone)
			value = !value;
		else
			value = true;
	}
}

public class EventDelegate
{
	public delegate void Callback ();

	public MonoBehaviour target;
	public string methodName;
	/// <summary>The inspector's argument for a method that takes one.</summary>
	public UnityEngine.Object parameter;
	readonly Callback callback;

	public EventDelegate (Callback call)
	{
		callback = call;
	}

	/// <summary>An inspector binding: the method of that script, found by name.</summary>
	public EventDelegate (MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute ()
	{
		if (callback != null)
			Engine.Call (() => { callback (); return null; });
		else if (target != null)
			Engine.Send (target, methodName, parameter);
	}

	public static void Execute (List<EventDelegate> list)
	{
		if (list == null)
			return;
		foreach (EventDelegate d in list.ToArray ())
			d.Execute ();
	}

	public static EventDelegate Add (List<EventDelegate> list, Callback call)
	{
		EventDelegate d = new EventDelegate (call);
		list.Add (d);
		return d;
	}

	public static bool Remove (List<EventDelegate> list, Callback call)
	{
		return list.RemoveAll (d => d.callback == call) > 0;
	}
}

/// <summary>Keeps the delegates that code hangs on an object's clicks, presses and drags.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);
	public delegate void BoolDelegate (GameObject go, bool state);
	public delegate void VectorDelegate (GameObject go, Vector2 delta);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;

	public static UIEventListener Get (GameObject go)
	{
		return go.GetComponent<UIEventListener> ();
	}

	void OnClick ()
	{
		if (onClick != null)
			onClick (gameObject);
	}

	void OnPress (bool pressed)
	{
		if (onPress != null)
			onPress (gameObject, pressed);
	}

	void OnDrag (Vector2 delta)
	{
		if (onDrag != null)
			onDrag (gameObject, delta);
	}
}

public static class NGUITools
{
	/// <summary>A new child of parent with the prefab's name, components and children; its buttons keep their bindings, those to the prefab's own scripts pointed at the copy's, as Unity remaps them.</summary>
	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = Engine.Instantiate (prefab, parent);
		UIButton[] from = prefab.GetComponentsInChildren<UIButton> (true), to = go.GetComponentsInChildren<UIButton> (true);
		for (int i = 0; i < from.Length; i++)
			foreach (EventDelegate d in from [i].onClick)
				to [i].onClick.Add (new EventDelegate (d.target.gameObject == prefab ? (MonoBehaviour)go.GetComponent (d.target.GetType ()) : d.target, d.methodName));
		return go;
	}
}
