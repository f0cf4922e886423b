// Stand-in for the Unity engine (not Unity's code): values, assets, Resources, PlayerPrefs,
// JsonUtility, Screen, Application, Debug, audio, animation, renderers and colliders. Art and sound
// are blank placeholders; audio and animation make no sound or picture, they only keep their state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) { return max <= min ? min : random.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Log ("" + message); }
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class TextAsset : Object
	{
		readonly string text;
		internal TextAsset (string text) { this.text = text; }
		public override string ToString () { return text; }
	}

	/// <summary>Text assets are read from Resources/ beside the program; art and sound are blank placeholders.</summary>
	public static class Resources
	{
		static string LastPart (string path) { return path.Substring (path.LastIndexOf ('/') + 1); }

		static TextAsset LoadText (string path)
		{
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string file = Directory.Exists (dir) ? Directory.GetFiles (dir, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
			return file == null ? null : new TextAsset (File.ReadAllText (file)) { name = LastPart (path) };
		}

		public static T Load<T> (string path) where T : Object { return (T)Load (path, typeof (T)); }

		public static Object Load (string path) { return (Object)LoadText (path) ?? new AudioClip { name = LastPart (path) }; }

		public static Object Load (string path, Type type)
		{
			if (type == typeof (TextAsset))
				return LoadText (path);
			// Unlike Unity, which returns null for a missing asset, any non-text type gives a
			// fresh blank asset named after the path's last part.
			var asset = (Object)Activator.CreateInstance (type);
			asset.name = LastPart (path);
			return asset;
		}
	}

	/// <summary>Kept in one JSON file (PLAYERPREFS_PATH, else the user's data folder), so values survive a restart.</summary>
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int> ();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string> ();
		}

		static Store store;

		static string FilePath {
			get {
				string path = Environment.GetEnvironmentVariable ("PLAYERPREFS_PATH");
				return string.IsNullOrEmpty (path) ? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "game-scripts", "PlayerPrefs.json") : path;
			}
		}

		static Store Data {
			get {
				if (store == null)
					store = File.Exists (FilePath) ? JsonSerializer.Deserialize<Store> (File.ReadAllText (FilePath)) : new Store ();
				return store;
			}
		}

		internal static void Reload () { store = null; }

		static void Save ()
		{
			Directory.CreateDirectory (Path.GetDirectoryName (Path.GetFullPath (FilePath)));
			File.WriteAllText (FilePath, JsonSerializer.Serialize (Data));
		}

		public static int GetInt (string key) { int v; return Data.ints.TryGetValue (key, out v) ? v : 0; }

		public static void SetInt (string key, int value)
		{
			Data.strings.Remove (key);
			Data.ints [key] = value;
			// Each set writes the file at once, whereas Unity writes on PlayerPrefs.Save or a
			// normal quit.
			Save ();
		}

		public static string GetString (string key) { string v; return Data.strings.TryGetValue (key, out v) ? v : ""; }

		public static void SetString (string key, string value)
		{
			Data.ints.Remove (key);
			Data.strings [key] = value;
			Save ();
		}

		public static bool HasKey (string key) { return Data.ints.ContainsKey (key) || Data.strings.ContainsKey (key); }
	}

	public static class JsonUtility
	{
		public static T FromJson<T> (string json) { return JsonSerializer.Deserialize<T> (json, new JsonSerializerOptions { IncludeFields = true }); }
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>A stand-in display of 1920x1080 with three resolutions.</summary>
	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static bool fullScreen = true;
		public static int sleepTimeout;
		public static Resolution[] resolutions = {
			new Resolution { width = 1280, height = 720 }, new Resolution { width = 1600, height = 900 }, new Resolution { width = 1920, height = 1080 }
		};
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }

		public static void SetResolution (int w, int h, bool full)
		{
			width = w;
			height = h;
			fullScreen = full;
		}
	}

	public enum SystemLanguage { Belarusian, English, German, Portuguese, Russian, Ukrainian }

	public static class Application
	{
		/// <summary>From the machine's culture.</summary>
		public static SystemLanguage systemLanguage {
			get {
				// Only five languages are told apart here and any other culture reads as English,
				// though Unity's enum names many more.
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) {
				case "ru": return SystemLanguage.Russian;
				case "uk": return SystemLanguage.Ukrainian;
				case "be": return SystemLanguage.Belarusian;
				case "de": return SystemLanguage.German;
				case "pt": return SystemLanguage.Portuguese;
				default: return SystemLanguage.English;
				}
			}
		}

		/// <summary>No browser here: the address is logged.</summary>
		public static void OpenURL (string url) { Engine.Log ("OpenURL " + url); }

		/// <summary>
		/// Only a flag that the host loop reads is set and nothing stops, unlike Unity's player,
		/// which closes.
		/// </summary>
		public static void Quit () { Engine.quit = true; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float panStereo;
		public bool loop;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// No clip plays, so isPlaying stays true until Stop, whereas Unity's turns false when a
		/// non-looping clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }

		public void Stop () { isPlaying = false; }
	}

	/// <summary>Records the clips played; clips carry no events here.</summary>
	public class Animation : Behaviour
	{
		public List<string> played = new List<string> ();

		internal override Component CloneFor (GameObject go)
		{
			var a = (Animation)base.CloneFor (go);
			a.played = new List<string> ();
			return a;
		}

		/// <summary>
		/// Play records the clip name (empty for the default) and returns nothing, whereas Unity's
		/// returns whether it could play.
		/// </summary>
		public void Play () { played.Add (""); }

		public void Play (string clip) { played.Add (clip); }

		public void Stop () { }

		public void Stop (string clip) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		internal bool rendered;
		/// <summary>As Unity: drawn in the last frame (an enabled renderer on an active object at the end of it), so one enabled since reads false.</summary>
		public bool isVisible { get { return rendered; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color (1f, 1f, 1f, 1f);
	}

	public class LineRenderer : Renderer { }

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D { }

	public class PolygonCollider2D : Collider2D { }

	public class CircleCollider2D : Collider2D { }
}
