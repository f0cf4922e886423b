// Stand-in for the Unity engine (not Unity's code): UI, events, scene management with the build list,
// and analytics (which only logs the event's name).
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction> ();

		internal int Count { get { return listeners.Count; } }

		public void AddListener (UnityAction call) { listeners.Add (call); }

		public void RemoveAllListeners () { listeners.Clear (); }

		public void Invoke ()
		{
			foreach (UnityAction call in listeners.ToList ())
				call ();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = new Color (1f, 1f, 1f, 1f);
		public int fontSize = 14;
		public int resizeTextMaxSize = 40;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color (1f, 1f, 1f, 1f);
	}

	public class Button : Behaviour
	{
		public Events.UnityEvent onClick = new Events.UnityEvent ();

		internal override Component CloneFor (GameObject go)
		{
			var b = (Button)base.CloneFor (go);
			b.onClick = new Events.UnityEvent ();
			return b;
		}
	}

	public class LayoutElement : Behaviour
	{
		public float preferredWidth, preferredHeight;
	}

	public class CanvasScaler : Behaviour
	{
		public float dynamicPixelsPerUnit = 1f;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public Scene (int buildIndex, string name) { this.buildIndex = buildIndex; this.name = name; }
		public int buildIndex { get; }
		public string name { get; }
	}

	public static class SceneManager
	{
		/// <summary>The build settings: a name "X(N)" is index N; the named scenes have their fixed places.</summary>
		static readonly string[] buildList = {
			"Main", "201(1)", "202(2)", "203(3)", "Hall2(4)", "StoikaOut2(5)", "StoikaIn2(6)", "Lift2(7)", "LadderOut2(8)",
			"LadderIn2(9)", "LadderIn1(10)", "CarIn(11)", "CarInStop(12)", "CarOut(13)", null, "CarBack(15)", "LadderIn1(16)",
			"Podval(17)", "Hall1(18)", "Reception(19)", "Tualet(20)", "Lift1(21)", "Exit(22)", "LiftIn1(23)", "DetLadder(24)",
			"Kitchen(25)", "Bedroom(26)", "Toilet(27)", "LiftIn(28)", "Hall3(29)", "LadderIn3(30)", "302(31)", "Archive(32)",
			"Road(33)", "ChapelOut(34)", "Window(35)", "ChapelIn(36)", "Altar(37)", "Kitchen(38)", "Barak(39)", "Chulan(40)",
			"BasementHall(41)", "Generator(42)", "Kabinet(43)", "Sklad(44)", "Janitor(45)", "BasementDoor(46)",
			"BasementRevers(47)", "Final(48)", "RoadFinal(49)", "HospitalOut(50)", "HospitalLeft(51)", "HospitalIn(52)",
			"TheEnd(53)", "Amelin(54)", "Menu", "ActChange", "Titles", "Intro", "BuyScreen", "Subscribe", "PoliceLadder(61)",
			"Kitchen(62)", "Bathroom(63)", "Bedroom(64)"
		};

		internal static int IndexOf (string name)
		{
			Match m = Regex.Match (name, @"\((\d+)\)$");
			return m.Success ? int.Parse (m.Groups [1].Value) : System.Array.IndexOf (buildList, name);
		}

		internal static string NameOf (int index) { return index >= 0 && index < buildList.Length ? buildList [index] : null; }

		public static Scene GetActiveScene () { return Engine.scene; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene (string sceneName) { Engine.pendingLoad = sceneName; }

		public static void LoadScene (int sceneBuildIndex) { Engine.pendingLoad = sceneBuildIndex; }

		/// <summary>
		/// The mode argument is ignored in this stub, so Additive replaces the open scene just as
		/// Single does; in Unity, Additive loads the scene alongside those already open.
		/// </summary>
		public static void LoadScene (string sceneName, LoadSceneMode mode) { Engine.pendingLoad = sceneName; }
	}
}

namespace UnityEngine.Analytics
{
	/// <summary>No service is called: the event's name is logged.</summary>
	public static class Analytics
	{
		public static void CustomEvent (string customEventName) { Engine.Log ("Analytics " + customEventName); }
	}
}
