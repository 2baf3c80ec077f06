// Stand-in for the Unity engine's services the game calls: Debug, Application, Resources,
// PlayerPrefs, Screen, SystemInfo, Time, Input, Random, and the art and sound asset types
// (blank placeholders: nothing is drawn or played).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message)
		{
			// Unlike Unity, which writes to the console and player log, this stub only appends the
			// text to Engine.log.
			Engine.log.Add (message == null ? "Null" : message.ToString ());
		}

		public static void LogError (object message)
		{
			Log ("ERROR " + message);
		}
	}

	public static class Application
	{
		/// <summary>The folder for saved files and PlayerPrefs; the host sets it.</summary>
		public static string persistentDataPath = Path.Combine (Path.GetTempPath (), "parent-game");
		/// <summary>Where Resources.Load finds the content tables (Resources/ beside the program by default).</summary>
		public static string resourcesPath = Path.Combine (AppContext.BaseDirectory, "Resources");
		public static string version = "1.0";
		public static bool internetReachable = true;

		public static string loadedLevelName { get { return Engine.loadedLevelName; } }

		public static NetworkReachability internetReachability {
			get { return internetReachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		public static void LoadLevel (string name)
		{
			Engine.LoadLevel (name);
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			Engine.LoadLevel (name);
			// The level loads at once and the returned operation is already done, unlike Unity,
			// which loads in the background.
			return new AsyncOperation ();
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			Engine.Quit ();
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get { return true; } }
	}

	public static class Resources
	{
		/// <summary>A table as a TextAsset from Resources/&lt;name&gt;.csv; art is missing and comes back blank.</summary>
		public static Object Load (string path, Type type)
		{
			if (type == typeof (TextAsset)) {
				string file = Path.Combine (Application.resourcesPath, path + ".csv");
				return File.Exists (file) ? new TextAsset (File.ReadAllText (file, Encoding.UTF8)) { name = path } : null;
			}
			// A non-text asset gives a blank new object here, where Unity returns null for an
			// asset it cannot find.
			Object placeholder = (Object)Activator.CreateInstance (type);
			placeholder.name = path;
			return placeholder;
		}

		public static T Load<T> (string path) where T : Object
		{
			return (T)Load (path, typeof (T));
		}
	}

	public class TextAsset : Object
	{
		public TextAsset () : this ("")
		{
		}

		public TextAsset (string text)
		{
			this.text = text;
		}

		public string text { get; private set; }

		public byte[] bytes { get { return Encoding.UTF8.GetBytes (text); } }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public byte[] EncodeToPNG ()
		{
			return new byte[0];
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play ()
		{
			// Only logs the clip name and leaves isPlaying unchanged; Unity plays the clip and
			// reports isPlaying while it sounds.
			Debug.Log ("play sound " + (clip == null ? "" : clip.name));
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			Debug.Log ("play sound " + (clip == null ? "" : clip.name));
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size, center;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Found by the object name Main Camera, whereas Unity picks the first enabled camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main { get { return GameObject.Find ("Main Camera").GetComponent<Camera> (); } }

		public float orthographicSize = 1f;
		public Rect rect = new Rect (0, 0, 1, 1);

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			return p;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string> ();
					if (File.Exists (FilePath))
						foreach (string line in File.ReadAllLines (FilePath)) {
							int i = line.IndexOf ('=');
							if (i > 0)
								values [Uri.UnescapeDataString (line.Substring (0, i))] = Uri.UnescapeDataString (line.Substring (i + 1));
						}
				}
				return values;
			}
		}

		/// <summary>Forgets what was read, so the next call reads persistentDataPath again.</summary>
		public static void Reload ()
		{
			values = null;
		}

		static void Save ()
		{
			Directory.CreateDirectory (Application.persistentDataPath);
			File.WriteAllLines (FilePath, Values.Select (kv => Uri.EscapeDataString (kv.Key) + "=" + Uri.EscapeDataString (kv.Value)));
		}

		public static bool HasKey (string key)
		{
			return Values.ContainsKey (key);
		}

		public static string GetString (string key, string defaultValue = "")
		{
			string v;
			return Values.TryGetValue (key, out v) ? v : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			Values [key] = value ?? "";
			// Each change is written to the file at once; Unity keeps changes in memory until
			// PlayerPrefs.Save or quit.
			Save ();
		}

		public static void DeleteKey (string key)
		{
			Values.Remove (key);
			Save ();
		}
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class SystemInfo
	{
		/// <summary>The device id; the host may set it.</summary>
		public static string deviceUniqueIdentifier = "device-0001";
	}

	public static class Time
	{
		public static float time { get { return Engine.time; } }

		public static float deltaTime { get { return Engine.deltaTime; } }
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		/// <summary>Keys held during the current frame; the host sets them.</summary>
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}

		/// <summary>Keys held during the frame before; a key is down only on the first frame it is held.</summary>
		public static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key)
		{
			return held.Contains (key) && !heldBefore.Contains (key);
		}
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random ();

		public static int Range (int min, int max)
		{
			return max <= min ? min : rng.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			return min + (float)rng.NextDouble () * (max - min);
		}
	}

	public static class Mathf
	{
		public static float Clamp (float v, float min, float max)
		{
			return Math.Max (min, Math.Min (max, v));
		}
	}
}
