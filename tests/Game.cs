// A test's game: the host's scene table and commands, a fresh device folder, the game's static
// state as at a new start, and the server stand-in on a free loopback port.
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using ParentServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
	static GameServer server;
	static readonly StringWriter serverConsole = new StringWriter ();
	static bool registered;
	static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object> ();

	/// <summary>The game's static state as the program starts, taken before any test runs.</summary>
	[ModuleInitializer]
	internal static void TakeInitialState ()
	{
		foreach (Type t in typeof (NetTest).Assembly.GetTypes ().Where (t => !t.ContainsGenericParameters)) {
			RuntimeHelpers.RunClassConstructor (t.TypeHandle);
			foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where (f => !f.IsLiteral && !f.IsInitOnly))
				initial [f] = f.GetValue (null);
		}
	}
	static int phones;
	public readonly Shell shell = new Shell ();
	public string screen;

	public static GameServer Server {
		get {
			if (server == null)
				server = StartServer (null);
			return server;
		}
	}

	/// <summary>A server stand-in on a free port, keeping its state in that file (null: in memory); its SMS are read by Sms.</summary>
	public static GameServer StartServer (string data)
	{
		return GameServer.Start (0, TextWriter.Synchronized (serverConsole), data);
	}

	/// <summary>A new install: empty device folder, statics as at start; the first scene is loaded unless told otherwise.</summary>
	public Game (bool start = true)
	{
		Restart (fresh: true);
		if (start)
			screen = shell.Start ();
	}

	/// <summary>The app closed and opened again; fresh drops the device folder too.</summary>
	public void Restart (bool fresh)
	{
		Engine.Reset ();
		foreach (var kv in initial)
			kv.Key.SetValue (null, kv.Value is Array a ? a.Clone () : kv.Value);
		if (fresh && Directory.Exists (Application.persistentDataPath) && Application.persistentDataPath.Contains ("parentgame-test-"))
			Directory.Delete (Application.persistentDataPath, true);
		if (fresh)
			Application.persistentDataPath = Path.Combine (Path.GetTempPath (), "parentgame-test-" + Guid.NewGuid ().ToString ("N"));
		PlayerPrefs.Reload ();
		ParentHttpTools.baseUrl = Server.BaseUrl;
		Server.UpdateType = 0;
		if (!registered)
			Scenes.Register ();
		registered = true;
	}

	public string Start ()
	{
		return screen = shell.Start ();
	}

	public string Do (string command)
	{
		screen = shell.Execute (command);
		Assert.True (Engine.errors.Count == 0, "script error after '" + command + "': " + string.Join ("\n", Engine.errors));
		return screen;
	}

	public string Scene { get { return Application.loadedLevelName; } }

	/// <summary>The n-th course of the course list, opened from the home screen.</summary>
	public string Course (int n)
	{
		Do ("click UIParentMainNew.trainingDown");
		return Do ("click UIParentTrainingItem#" + n + ".gotoTrain");
	}

	/// <summary>How often text stands on the screen.</summary>
	public static int Count (string screen, string text)
	{
		return Regex.Matches (screen, Regex.Escape (text)).Count;
	}

	/// <summary>The text of the active label at that path (or the end of it).</summary>
	public string Label (string path)
	{
		GameObject go = Shell.FindObject (path);
		return go == null ? null : Regex.Replace (go.GetComponent<UILabel> ().text, @"\[/?b\]", "");
	}

	public static string NewPhone ()
	{
		return "139" + (DateTime.Now.Ticks % 10000000 + ++phones).ToString ("D8").Substring (0, 8);
	}

	/// <summary>The SMS the stand-in printed last for that phone, matched by the pattern's group.</summary>
	public static string Sms (string tel, string pattern)
	{
		string text = serverConsole.ToString ();
		Match m = Regex.Matches (text, Regex.Escape (tel) + ".*?" + pattern).LastOrDefault ();
		return m == null ? null : m.Groups [1].Value;
	}

	/// <summary>Registers a new user through the login scene's register panel, ending in parentMain.</summary>
	public string Register (string tel = null, string pwd = "abc12345")
	{
		tel = tel ?? NewPhone ();
		Do ("click UIParentLogin.registerDown");
		Do ("type UIParentRegister/iptUserName " + tel);
		Do ("type UIParentRegister/iptUserPwd " + pwd);
		Do ("click UIParentRegister.checkCodeDown");
		Do ("type UIParentRegister/iptUserCheckCode " + Sms (tel, @"code (\d+)"));
		Do ("click UIParentRegister.registerDown");
		Assert.Equal ("parentMain", Scene);
		return tel;
	}

	public void Dispose ()
	{
		if (Directory.Exists (Application.persistentDataPath))
			Directory.Delete (Application.persistentDataPath, true);
	}
}
