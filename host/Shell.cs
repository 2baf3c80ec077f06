// The host's commands: what a person at the keyboard does to the game (click, type, press,
// release, drag, key, wait), and the screen it prints after each command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class Shell
{
	public const float FrameTime = 0.05f;

	/// <summary>Loads the first scene and runs it until it waits for the user.</summary>
	public string Start (string firstScene = "parentLogin")
	{
		Application.LoadLevel (firstScene);
		RunUntilIdle ();
		return Screen ();
	}

	/// <summary>Frames until no request, Start or scene load is pending.</summary>
	public static void RunUntilIdle ()
	{
		int n = 0;
		do {
			Engine.Step (FrameTime);
		} while ((Engine.Busy || ++n < 2) && n < 2000 && !Engine.quitRequested);
	}

	/// <summary>Carries out one command line and returns the screen, or why it could not be done.</summary>
	public string Execute (string line)
	{
		string[] words = line.Trim ().Split (new [] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		string arg1 = words.Length > 1 ? words [1] : null;
		string rest = words.Length > 2 ? words [2] : null;
		string error;
		switch (words [0]) {
		case "click":
			error = arg1 == null ? "click what?" : arg1.Contains (".") && FindComponent (arg1.Split ('.') [0]) != null ? Call (arg1, rest)
				: FindObject (arg1) is GameObject tapped && !Handlers (tapped).Any () ? arg1 + " takes no tap; the screen's `click Type.method` lines name the buttons its scripts offer" : Message (arg1, "OnClick", null);
			break;
		case "type":
			error = Type (arg1, rest ?? "");
			break;
		case "press":
			error = Message (arg1, "OnPress", true);
			break;
		case "release":
			error = Message (arg1, "OnPress", false);
			break;
		case "drag":
			error = Drag (arg1, rest);
			break;
		case "key":
			KeyCode key;
			error = Enum.TryParse (arg1, true, out key) ? null : "no such key: " + arg1;
			if (error == null) {
				Input.held.Add (key);
				Engine.Step (FrameTime);
			}
			break;
		case "wait":
			float seconds;
			error = float.TryParse (arg1, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) ? null : "wait how many seconds?";
			for (float t = 0; error == null && t < seconds; t += FrameTime)
				Engine.Step (FrameTime);
			break;
		case "show":
			error = null;
			break;
		case "quit":
			Application.Quit ();
			return Screen ();
		case "network":
			error = arg1 == "on" || arg1 == "off" ? null : "network on|off";
			if (error == null)
				Application.internetReachable = arg1 == "on";
			break;
		default:
			error = "unknown command: " + words [0] + " (click, type, press, release, drag, key, network, wait, show, quit)";
			break;
		}
		if (error != null)
			return error + "\n";
		RunUntilIdle ();
		return Screen ();
	}

	/// <summary>An active object by its path from the scene root, or the end of that path; "path#n" is the n-th of that path (a row of a list).</summary>
	public static GameObject FindObject (string path)
	{
		if (path == null)
			return null;
		string[] p = path.Split ('#');
		int n = p.Length > 1 && int.TryParse (p [1], out n) ? n - 1 : 0;
		List<GameObject> all = Engine.AllObjects ().Where (g => g.activeInHierarchy).ToList ();
		return all.Where (g => g.path == p [0]).ElementAtOrDefault (n) ?? all.Where (g => g.path.EndsWith ("/" + p [0])).ElementAtOrDefault (n);
	}

	/// <summary>The components on g itself, not on its children.</summary>
	static IEnumerable<T> Own<T> (GameObject g) where T : Component
	{
		return g.GetComponentsInChildren<T> ().Where (c => c.gameObject == g);
	}

	/// <summary>The scripts of the active objects, in the order that "Type#n" counts them.</summary>
	static List<MonoBehaviour> ActiveScripts ()
	{
		return Engine.AllObjects ().Where (g => g.activeInHierarchy).SelectMany (Own<MonoBehaviour>).ToList ();
	}

	/// <summary>The first active script of that type; "Type#n" is the n-th (a row of a list).</summary>
	static MonoBehaviour FindComponent (string typeName)
	{
		string[] t = typeName.Split ('#');
		return ActiveScripts ().Where (c => c.GetType ().Name == t [0]).ElementAtOrDefault (t.Length > 1 ? int.Parse (t [1]) - 1 : 0);
	}

	/// <summary>A button's inspector binding: Component.method, given the object where it takes one.</summary>
	static string Call (string target, string arg)
	{
		string[] parts = target.Split ('.');
		MonoBehaviour c = FindComponent (parts [0]);
		MethodInfo m = c.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public).FirstOrDefault (x => x.Name == parts [1]);
		if (m == null)
			return "no public method " + parts [1] + " on " + parts [0];
		ParameterInfo[] ps = m.GetParameters ();
		object[] args = new object[ps.Length];
		if (ps.Length == 1) {
			if (ps [0].ParameterType == typeof (GameObject)) {
				args [0] = FindObject (arg);
				if (args [0] == null)
					return "no such object: " + arg;
			} else {
				try {
					args [0] = Convert.ChangeType (arg, ps [0].ParameterType, CultureInfo.InvariantCulture);
				} catch (Exception) {
					return parts [1] + " takes a " + ps [0].ParameterType.Name;
				}
			}
		} else if (ps.Length > 1)
			return parts [1] + " takes " + ps.Length + " arguments";
		Engine.Call (() => m.Invoke (c, args));
		return null;
	}

	/// <summary>What answers a tap on g: a UIEventListener click, a UIButton with a binding, or another component with OnClick (UIToggle, a script's own).</summary>
	static IEnumerable<Component> Handlers (GameObject g)
	{
		return Own<Component> (g).Where (c => (c is UIEventListener e ? e.onClick != null : c is UIButton b ? b.onClick.Count > 0
			: c.GetType ().GetMethod ("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null));
	}

	static string Message (string path, string message, object value)
	{
		GameObject go = FindObject (path);
		if (go == null)
			return "no such object: " + path;
		if (Own<Collider> (go).Any (c => !c.enabled))
			return path + " cannot be tapped now (its collider is off)";
		foreach (Component c in Own<Component> (go).ToArray ())
			if (c is MonoBehaviour)
				Engine.Send (c, message, value);
		return null;
	}

	static string Type (string path, string text)
	{
		GameObject go = FindObject (path);
		UIInput input = go == null ? null : go.GetComponentsInChildren<UIInput> ().FirstOrDefault ();
		if (input == null)
			return "no input at: " + path;
		input.value = text;
		return null;
	}

	static string Drag (string path, string delta)
	{
		float dx;
		if (!float.TryParse (delta, NumberStyles.Float, CultureInfo.InvariantCulture, out dx))
			return "drag path dx";
		string error = Message (path, "OnPress", true);
		if (error == null) {
			Message (path, "OnDrag", new Vector2 (dx, 0));
			Message (path, "OnPress", false);
		}
		return error;
	}

	static readonly Regex markup = new Regex (@"\[/?[a-z]\]|\[[0-9a-fA-F]{6}\]|\[-\]");

	/// <summary>The scene's name, each active label, input and sprite name, each picture loaded from Resources (its path in angle brackets), each button (or object with a click listener) without a sprite name, each toggle ([x] on) and slider's value, the panels and buttons of the scripts, and the log since the last screen.</summary>
	public static string Screen ()
	{
		StringBuilder sb = new StringBuilder ();
		sb.AppendLine ("== " + Application.loadedLevelName);
		foreach (GameObject g in Engine.AllObjects ().Where (g => g.activeInHierarchy)) {
			foreach (Component c in Own<Component> (g)) {
				if (c is UILabel l && !string.IsNullOrEmpty (l.text))
					sb.AppendLine (g.path + ": " + markup.Replace (l.text, ""));
				else if (c is UIInput i)
					sb.AppendLine (g.path + " [input]: " + i.value);
				else if (c is UISprite s && !string.IsNullOrEmpty (s.spriteName))
					sb.AppendLine (g.path + " (" + s.spriteName + ")");
				else if (c is UITexture x && x.mainTexture != null && x.mainTexture.name.Contains ("/"))
					sb.AppendLine (g.path + " <" + x.mainTexture.name + ">");
				else if (c is UIToggle tg)
					sb.AppendLine (g.path + (tg.value ? " [x]" : " [ ]"));
				else if (c is UISlider sl)
					sb.AppendLine (g.path + " [slider]: " + sl.value.ToString ("0.##", CultureInfo.InvariantCulture));
				else if ((c is UIButton || c is UIEventListener e && e.onClick != null && !Own<UIButton> (g).Any ()) && !Own<UISprite> (g).Any (s => !string.IsNullOrEmpty (s.spriteName)))
					sb.AppendLine (g.path + " [button]");
			}
		}
		// a root script's panel, shown and hidden as a whole: when active with nothing else on the screen, its path
		foreach (GameObject p in Engine.AllObjects ().Where (g => g.transform.parent != null && g.transform.parent.parent == null)
			.SelectMany (Own<MonoBehaviour>)
			.SelectMany (c => c.GetType ().GetFields ().Where (f => f.FieldType == typeof (GameObject)).Select (f => f.GetValue (c) as GameObject))
			.Where (p => p != null && p.activeInHierarchy).Distinct ().ToList ())
			if (!Regex.IsMatch (sb.ToString (), "^" + Regex.Escape (p.path) + "[/: ]", RegexOptions.Multiline))
				sb.AppendLine (p.path);
		// each script's buttons, wired in the inspector to its public methods: what click Type.method calls (Type#n where several are active)
		List<MonoBehaviour> scripts = ActiveScripts ();
		foreach (MonoBehaviour c in scripts.Where (c => c.GetType ().Assembly == typeof (ParentApp).Assembly && !Scenes.shared.Contains (c.GetType ())
			&& !Handlers (c.gameObject).Any (h => h.GetType ().Assembly != typeof (ParentApp).Assembly))) {
			List<MonoBehaviour> alike = scripts.Where (x => x.GetType ().Name == c.GetType ().Name).ToList ();
			string name = c.GetType ().Name + (alike.Count > 1 ? "#" + (alike.IndexOf (c) + 1) : "");
			string[] calls = c.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
				.Where (m => m.ReturnType == typeof (void) && !m.IsSpecialName && (m.GetParameters ().Length == 0 || m.GetParameters ().Length == 1 && m.GetParameters () [0].ParameterType == typeof (GameObject)))
				.Select (m => "click " + name + "." + m.Name + (m.GetParameters ().Length == 1 ? " path" : "")).ToArray ();
			if (calls.Length > 0)
				sb.AppendLine (c.gameObject.path + ": " + string.Join (", ", calls));
		}
		if (Engine.log.Count > 0) {
			sb.AppendLine ("-- log");
			foreach (string line in Engine.log)
				sb.AppendLine (line);
			Engine.log.Clear ();
		}
		return sb.ToString ();
	}
}
