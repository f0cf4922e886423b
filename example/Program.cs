// The host's part for the first scene: it builds Main as the scene holds it, starts it, prints the
// scene and the visible texts after each step, and takes clicks by object name, "wait N" and "quit".
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class MainScene
{
	/// <summary>The objects of Main that the menu's scripts look up, with the scripts where the scene has them.</summary>
	public static void Build ()
	{
		Host.Add<LocalizationManager> ("LocalizationManager");
		GameObject fon = Host.Make ("FonSound", "FonSound");
		fon.GetComponent<AudioSource> ().clip = new AudioClip { name = "menu" };
		fon.AddComponent<FonSound> ();
		foreach (string name in new[] { "Canvas", "Fon", "NewGame", "Episods", "Settings", "Exit", "Market", "Social", "Twitter", "buyScript", "ok", "wrong", "Black" })
			Host.Make (name);
		Host.Add<load> ("Loading");
		Host.Add<MainScript> ("Script").actPanel = ActPanel ();
	}

	/// <summary>The episodes panel's prefab: nine act tiles, each with its image and name.</summary>
	static GameObject ActPanel ()
	{
		GameObject panel = Host.Prefab ("actPanel");
		for (int i = 0; i < 9; i++) {
			Host.Make (panel, "Act" + i + "/image");
			Host.Make (panel, "Act" + i + "/actName");
		}
		Host.Make (panel, "newFile");
		Host.Make (panel, "back");
		Host.Make (panel, "next");
		panel.AddComponent<actPanel> ();
		return panel;
	}

	public static void Register () { Host.Register ("Main", Build); }
}

public static class Program
{
	static int logShown;

	static void Print ()
	{
		Console.WriteLine ("== scene " + SceneManager.GetActiveScene ().name);
		foreach (string text in Host.VisibleTexts ())
			Console.WriteLine ("  " + text);
		for (; logShown < Host.Log.Count; logShown++)
			Console.WriteLine ("  log: " + Host.Log [logShown]);
	}

	public static void Main ()
	{
		MainScene.Register ();
		Host.LoadFirst ("Main");
		Print ();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			if (line == "quit")
				break;
			if (line.StartsWith ("wait ")) {
				Host.Run (double.Parse (line.Substring (5), CultureInfo.InvariantCulture));
			} else if (line.Length > 0 && !Host.Click (line)) {
				Console.WriteLine ("  nothing to click named '" + line + "'");
				continue;
			}
			Print ();
		}
	}
}
