// Stand-in for the Unity engine (not Unity's code): the player loop, its clock, coroutines, deferred
// destroys, scene loads with the build list, and the log. Host is the host's part: scene builders,
// running the clock, clicks and reading texts, for the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
	internal static class Engine
	{
		internal const double FrameTime = 0.05;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> destroyQueue = new List<Object> ();
		internal static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		internal static readonly List<string> log = new List<string> ();
		internal static readonly List<string> errors = new List<string> ();
		internal static List<MonoBehaviour> building;
		internal static object pendingLoad;
		internal static double time;
		internal static bool quit;
		internal static Scene scene = new Scene (-1, "");

		internal static void Log (string message) { log.Add (message); }

		internal static void LogError (string message)
		{
			errors.Add (message);
			log.Add ("Error: " + message);
		}

		internal static MethodInfo FindMethod (Type type, string name, bool hasValue)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && t != typeof (MonoBehaviour); t = t.BaseType) {
				MethodInfo[] found = t.GetMethods (flags).Where (m => m.Name == name && m.GetParameters ().Length <= 1).ToArray ();
				if (found.Length > 0)
					return found.FirstOrDefault (m => m.GetParameters ().Length == (hasValue ? 1 : 0)) ?? found [0];
			}
			return null;
		}

		/// <summary>Calls a script's method; an exception is logged and play goes on, as in Unity.</summary>
		internal static object Call (MonoBehaviour target, MethodInfo method, object value)
		{
			try {
				object[] args = method.GetParameters ().Length == 1 ? new[] { value } : new object[0];
				return method.Invoke (target, args);
			} catch (Exception e) {
				LogException (e);
				return null;
			}
		}

		internal static void LogException (Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			LogError (e.GetType ().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void Invoke (MonoBehaviour target, string methodName)
		{
			MethodInfo method = FindMethod (target.GetType (), methodName, false);
			if (method != null)
				Call (target, method, null);
		}

		/// <summary>Awake now, or after the whole scene when it is being built; Start comes before the next frame.</summary>
		internal static void Awaken (List<MonoBehaviour> made)
		{
			if (building != null) {
				building.AddRange (made);
				return;
			}
			foreach (MonoBehaviour mb in made) {
				if (!mb.destroyed && mb.gameObject.activeInHierarchy)
					Invoke (mb, "Awake");
				startQueue.Add (mb);
			}
		}

		internal static Coroutine StartRoutine (MonoBehaviour owner, string name, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, methodName = name, routine = routine };
			coroutines.Add (c);
			Step (c);
			return c;
		}

		static void Step (Coroutine c)
		{
			try {
				if (!c.routine.MoveNext ()) {
					c.done = true;
					return;
				}
			} catch (Exception e) {
				c.done = true;
				LogException (e);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.waitUntil = wait != null ? time + wait.seconds : time;
		}

		internal static void StopCoroutinesOf (MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines.Where (c => c.owner == owner))
				c.done = true;
		}

		internal static void FlushStarts ()
		{
			foreach (MonoBehaviour mb in startQueue.ToList ()) {
				if (mb.destroyed) {
					startQueue.Remove (mb);
				} else if (mb.isActiveAndEnabled) {
					startQueue.Remove (mb);
					mb.started = true;
					Invoke (mb, "Start");
				}
			}
		}

		/// <summary>One frame: Start for new behaviours, the clock, coroutines whose waits are over, then the end of the frame.</summary>
		internal static void Frame ()
		{
			FlushStarts ();
			time += FrameTime;
			foreach (Coroutine c in coroutines.ToList ()) {
				if (!c.done && c.owner && c.owner.gameObject.activeInHierarchy && time + 1e-6 >= c.waitUntil)
					Step (c);
			}
			coroutines.RemoveAll (c => c.done);
			EndOfFrame ();
		}

		internal static void EndOfFrame ()
		{
			DestroyPending ();
			if (pendingLoad != null) {
				object target = pendingLoad;
				pendingLoad = null;
				LoadNow (target);
				DestroyPending ();
			}
			FlushStarts ();
			DestroyPending ();
			foreach (GameObject go in objects)
				foreach (Renderer r in go.components.OfType<Renderer> ())
					r.rendered = r.enabled && go.activeInHierarchy;
		}

		static void DestroyPending ()
		{
			while (destroyQueue.Count > 0) {
				List<Object> queue = destroyQueue.ToList ();
				destroyQueue.Clear ();
				foreach (Object o in queue)
					DestroyNow (o);
			}
		}

		internal static void DestroyNow (Object o)
		{
			if (o.destroyed)
				return;
			if (o is GameObject go) {
				foreach (Transform child in go.transform.children.ToList ())
					DestroyNow (child.gameObject);
				go.transform.SetParent (null, false);
				objects.Remove (go);
				foreach (Component c in go.components.ToList ())
					DestroyNow (c);
				go.destroyed = true;
			} else if (o is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				if (c is MonoBehaviour mb)
					StopCoroutinesOf (mb);
			}
		}

		static void LoadNow (object target)
		{
			int index = target is int i ? i : SceneManager.IndexOf ((string)target);
			string name = target as string ?? SceneManager.NameOf (index);
			foreach (GameObject go in objects.Where (g => !g.persistent && g.transform.parent == null).ToList ())
				DestroyNow (go);
			scene = new Scene (index, name ?? "");
			Action build;
			if (name == null || !builders.TryGetValue (name, out build)) {
				Log ("Scene '" + (name ?? "#" + index) + "' has no builder here: scenes are engine assets.");
				return;
			}
			building = new List<MonoBehaviour> ();
			try {
				build ();
			} finally {
				List<MonoBehaviour> made = building;
				building = null;
				Awaken (made);
			}
		}
	}

	/// <summary>The host's part: it builds a scene's objects, runs the clock and plays the user.</summary>
	public static class Host
	{
		static readonly Type[] everyComponent = {
			typeof (AudioSource), typeof (Animation), typeof (SpriteRenderer), typeof (LineRenderer), typeof (BoxCollider2D),
			typeof (PolygonCollider2D), typeof (CircleCollider2D), typeof (Text), typeof (Image), typeof (Button),
			typeof (LayoutElement), typeof (CanvasScaler)
		};

		public static IReadOnlyList<string> Log { get { return Engine.log; } }
		public static IReadOnlyList<string> Errors { get { return Engine.errors; } }
		public static bool QuitRequested { get { return Engine.quit; } }

		/// <summary>The scene's builder: it makes the objects that the scene's scripts look up.</summary>
		public static void Register (string scene, Action build) { Engine.builders [scene] = build; }

		/// <summary>Forgets every scene's builder.</summary>
		public static void ClearScenes () { Engine.builders.Clear (); }

		/// <summary>A fresh start of the program: no objects, clock, log or load; PlayerPrefs read again from its file.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in Engine.objects.ToList ())
				Engine.DestroyNow (go);
			Engine.destroyQueue.Clear ();
			Engine.startQueue.Clear ();
			Engine.coroutines.Clear ();
			Engine.log.Clear ();
			Engine.errors.Clear ();
			Engine.pendingLoad = null;
			Engine.time = 0;
			Engine.quit = false;
			Engine.scene = new Scene (-1, "");
			PlayerPrefs.Reload ();
		}

		/// <summary>Loads the first scene and starts it.</summary>
		public static void LoadFirst (string scene)
		{
			SceneManager.LoadScene (scene);
			Engine.EndOfFrame ();
		}

		public static void Run (double seconds)
		{
			for (double t = 0; t < seconds - 1e-6; t += Engine.FrameTime)
				Engine.Frame ();
		}

		/// <summary>A tap: an enabled Button that has listeners is pressed, else OnMouseDown goes to an object with an enabled collider.</summary>
		public static bool Click (string name)
		{
			GameObject go = GameObject.Find (name);
			if (go == null) {
				Engine.Log ("Nothing to click named '" + name + "'.");
				return false;
			}
			Button button = go.GetComponent<Button> ();
			if (button != null && button.enabled && button.onClick.Count > 0) {
				try {
					button.onClick.Invoke ();
				} catch (Exception e) {
					Engine.LogException (e);
				}
			} else if (go.GetComponents<Collider2D> ().Any (c => c.enabled)) {
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour> ().Where (m => m.enabled))
					Engine.Invoke (mb, "OnMouseDown");
			} else {
				return false;
			}
			Engine.EndOfFrame ();
			return true;
		}

		/// <summary>A contact the physics would report (there is none here): each object's behaviours get OnTriggerEnter2D with the other's collider.</summary>
		public static void Trigger (string name, string other)
		{
			GameObject a = GameObject.Find (name), b = GameObject.Find (other);
			foreach (var pair in new[] { new { go = a, col = b.GetComponent<Collider2D> () }, new { go = b, col = a.GetComponent<Collider2D> () } }) {
				foreach (MonoBehaviour mb in pair.go.GetComponents<MonoBehaviour> ()) {
					MethodInfo method = Engine.FindMethod (mb.GetType (), "OnTriggerEnter2D", true);
					if (method != null)
						Engine.Call (mb, method, pair.col);
				}
			}
			Engine.EndOfFrame ();
		}

		/// <summary>Sends a message as an animation clip's event would.</summary>
		public static void Send (string name, string message)
		{
			GameObject.Find (name).BroadcastMessage (message, SendMessageOptions.DontRequireReceiver);
			Engine.EndOfFrame ();
		}

		public static string Text (string name)
		{
			GameObject go = GameObject.Find (name);
			return go == null ? null : go.GetComponent<Text> ().text;
		}

		/// <summary>Every enabled, non-empty Text on an active object, as "name: text".</summary>
		public static List<string> VisibleTexts ()
		{
			return Engine.objects.Where (o => o.activeInHierarchy)
				.Select (o => new { o.name, text = o.GetComponent<Text> () })
				.Where (x => x.text != null && x.text.enabled && !string.IsNullOrEmpty (x.text.text))
				.Select (x => x.name + ": " + x.text.text).ToList ();
		}

		/// <summary>
		/// A scene object with one of every engine component the scripts ask of one; "a/b" makes or
		/// reuses "a" (of this scene, not a kept one) and puts "b" under it. Its AudioSource holds a blank clip named after it.
		/// </summary>
		public static GameObject Make (string path, string tag = null) { return MakeUnder (null, path, tag, false); }

		/// <summary>A prefab: an object outside the scene, made as Make makes one, for Instantiate.</summary>
		public static GameObject Prefab (string name) { return MakeUnder (null, name, null, true); }

		/// <summary>Makes "a/b" under an object, which may be a prefab.</summary>
		public static GameObject Make (GameObject under, string path) { return MakeUnder (under, path, null, under.asset); }

		static GameObject MakeUnder (GameObject under, string path, string tag, bool asset)
		{
			Transform parent = under == null ? null : under.transform;
			GameObject go = under;
			foreach (string part in path.Split ('/')) {
				go = parent == null ? null : parent.Find (part)?.gameObject;
				if (go == null && parent == null && !asset)
					go = Engine.objects.FirstOrDefault (o => o.transform.parent == null && !o.persistent && o.name == part);
				if (go == null) {
					go = new GameObject (part, asset);
					foreach (Type t in everyComponent) {
						var c = (Component)Activator.CreateInstance (t);
						c.owner = go;
						go.components.Add (c);
					}
					go.GetComponent<AudioSource> ().clip = new AudioClip { name = part };
					if (parent != null)
						go.transform.SetParent (parent, false);
				}
				parent = go.transform;
			}
			if (tag != null)
				go.tag = tag;
			return go;
		}

		/// <summary>Puts a script on the object at the path, making the object when there is none.</summary>
		public static T Add<T> (string path, string tag = null) where T : MonoBehaviour, new() { return Make (path, tag).AddComponent<T> (); }
	}
}
