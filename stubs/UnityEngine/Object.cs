// Stand-in for the Unity engine (not Unity's code): objects, components, behaviours, transforms,
// Find, Destroy with Unity's "fake null", Instantiate and BroadcastMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		public static bool operator == (Object x, Object y)
		{
			if (!Alive (x) || !Alive (y))
				return !Alive (x) && !Alive (y);
			return ReferenceEquals (x, y);
		}

		public static bool operator != (Object x, Object y) { return !(x == y); }

		public static implicit operator bool (Object o) { return Alive (o); }

		public override bool Equals (object other) { return other is Object o ? this == o : other == null && !Alive (this); }

		public override int GetHashCode () { return base.GetHashCode (); }

		public override string ToString () { return name; }

		public static void Destroy (Object obj)
		{
			if (Alive (obj))
				Engine.destroyQueue.Add (obj);
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			// Unlike Unity, which applies this only to root objects and warns otherwise, a child
			// here marks its root as kept across loads.
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go == null)
				return;
			while (go.transform.parent != null)
				go = go.transform.parent.gameObject;
			go.persistent = true;
		}

		public static T Instantiate<T> (T original) where T : Object { return Instantiate (original, null); }

		public static T Instantiate<T> (T original, Transform parent) where T : Object
		{
			GameObject source = original as GameObject;
			// Only a GameObject can be copied in this stub; Unity also copies a component by
			// cloning its whole object and returning the copied component, but here that throws.
			if (source == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			var made = new List<MonoBehaviour> ();
			GameObject copy = source.CloneTree (parent, made);
			copy.name = source.name + "(Clone)";
			Engine.Awaken (made);
			return copy as T;
		}
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T> () { return owner.GetComponent<T> (); }

		public void BroadcastMessage (string methodName, SendMessageOptions options) { owner.BroadcastMessage (methodName, options); }

		/// <summary>A copy for Instantiate: same field values, its own mutable state.</summary>
		internal virtual Component CloneFor (GameObject go)
		{
			var c = (Component)MemberwiseClone ();
			c.owner = go;
			c.destroyed = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator routine;
		internal double waitUntil;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component CloneFor (GameObject go)
		{
			var c = (MonoBehaviour)base.CloneFor (go);
			c.started = false;
			return c;
		}

		public Coroutine StartCoroutine (string methodName) { return StartNamed (methodName, null, false); }

		public Coroutine StartCoroutine (string methodName, object value) { return StartNamed (methodName, value, true); }

		Coroutine StartNamed (string methodName, object value, bool hasValue)
		{
			MethodInfo method = Engine.FindMethod (GetType (), methodName, hasValue);
			if (method == null || !typeof (IEnumerator).IsAssignableFrom (method.ReturnType)) {
				Engine.LogError ("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			if (!gameObject.activeInHierarchy) {
				Engine.LogError ("Coroutine '" + methodName + "' couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			object result = Engine.Call (this, method, value);
			return result == null ? null : Engine.StartRoutine (this, methodName, (IEnumerator)result);
		}

		public void StopCoroutine (string methodName)
		{
			foreach (Coroutine c in Engine.coroutines.Where (c => c.owner == this && c.methodName == methodName))
				c.done = true;
		}

		public void StopAllCoroutines () { Engine.StopCoroutinesOf (this); }

		public static void print (object message) { Debug.Log (message); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelf = true;
		internal bool persistent;
		internal bool asset;

		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		internal GameObject (string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			transform = new RectTransform ();
			transform.owner = this;
			components.Add (transform);
			if (!asset)
				Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes here. Unity also calls OnEnable or OnDisable, and Awake for
		/// behaviours that first become active; this stub does none of that.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T ();
			c.owner = this;
			components.Add (c);
			if (c is MonoBehaviour mb && !asset)
				Engine.Awaken (new List<MonoBehaviour> { mb });
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default (T);
		}

		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.activeInHierarchy && o.HasPath (name));
		}

		public static GameObject FindWithTag (string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Engine.objects.FirstOrDefault (o => o.activeInHierarchy && o.tag == tag);
		}

		/// <summary>True when this object's name, and its parents' names, end the given "a/b/c" path.</summary>
		internal bool HasPath (string path)
		{
			string[] parts = path.Split ('/');
			Transform t = transform;
			for (int i = parts.Length - 1; i >= 0; i--) {
				if (t == null || t.gameObject.name != parts [i])
					return false;
				t = t.parent;
			}
			return true;
		}

		public void BroadcastMessage (string methodName) { Broadcast (methodName, null, false, SendMessageOptions.RequireReceiver); }

		public void BroadcastMessage (string methodName, object parameter) { Broadcast (methodName, parameter, true, SendMessageOptions.RequireReceiver); }

		public void BroadcastMessage (string methodName, object parameter, SendMessageOptions options) { Broadcast (methodName, parameter, true, options); }

		public void BroadcastMessage (string methodName, SendMessageOptions options) { Broadcast (methodName, null, false, options); }

		void Broadcast (string methodName, object parameter, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in SelfAndDescendants ().Where (g => g.activeInHierarchy).ToList ()) {
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour> ().ToList ()) {
					MethodInfo method = Engine.FindMethod (mb.GetType (), methodName, hasValue);
					if (method == null)
						continue;
					received = true;
					object result = Engine.Call (mb, method, parameter);
					if (result is IEnumerator routine)
						Engine.StartRoutine (mb, methodName, routine);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Engine.LogError ("BroadcastMessage " + methodName + " has no receiver!");
		}

		internal IEnumerable<GameObject> SelfAndDescendants ()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList ())
				foreach (GameObject go in child.gameObject.SelfAndDescendants ())
					yield return go;
		}

		internal GameObject CloneTree (Transform parent, List<MonoBehaviour> made)
		{
			var copy = new GameObject (name, false) { tag = tag, activeSelf = activeSelf };
			copy.components.Clear ();
			foreach (Component c in components) {
				Component cc = c.CloneFor (copy);
				if (c is Transform) {
					((Transform)cc).children.Clear ();
					((Transform)cc).parentTransform = null;
					copy.transform = (Transform)cc;
				}
				copy.components.Add (cc);
				if (cc is MonoBehaviour mb)
					made.Add (mb);
			}
			if (parent != null)
				copy.transform.SetParent (parent, false);
			foreach (Transform child in transform.children)
				child.gameObject.CloneTree (copy.transform, made);
			return copy;
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		/// <summary>
		/// Position and localPosition are stored apart here, so setting one leaves the other
		/// unchanged and ignores the parent, unlike Unity's linked values.
		/// </summary>
		public Vector3 position { get; set; }
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3 (1f, 1f, 1f);
		public Vector3 eulerAngles { get; set; }
		public Transform parent { get { return parentTransform; } }

		internal override Component CloneFor (GameObject go)
		{
			var t = (Transform)base.CloneFor (go);
			t.children = new List<Transform> ();
			return t;
		}

		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.children.FirstOrDefault (c => c.gameObject.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		public void Rotate (float x, float y, float z) { eulerAngles = new Vector3 (eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z); }

		/// <summary>
		/// worldPositionStays is ignored and positions are left as they are, whereas Unity adjusts
		/// the local values to keep the world position when it is true.
		/// </summary>
		public void SetParent (Transform newParent, bool worldPositionStays)
		{
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add (this);
		}

		public void SetAsLastSibling ()
		{
			if (parentTransform == null)
				return;
			parentTransform.children.Remove (this);
			parentTransform.children.Add (this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
		public Vector2 anchorMin { get; set; }
		public Vector2 anchorMax { get; set; }
	}
}
