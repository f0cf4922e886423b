// The host's part for the tests: a new program run for each test, the shared room interface that
// every room scene holds, and small reads of the scene's state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class GameTest
{
	static readonly string prefsPath = Path.Combine (Path.GetTempPath (), "game-tests-" + Environment.ProcessId + ".json");
	static Dictionary<FieldInfo, object> initial;

	/// <summary>Each test starts as a new install: no save, English machine, the game's statics as at launch.</summary>
	protected GameTest ()
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS_PATH", prefsPath);
		File.Delete (prefsPath);
		CultureInfo.CurrentUICulture = new CultureInfo ("en-US");
		Host.ClearScenes ();
		Restart ();
	}

	/// <summary>A new program run: the saved PlayerPrefs stay, everything in memory starts again.</summary>
	protected static void Restart ()
	{
		IEnumerable<FieldInfo> fields = typeof (MainScript).Assembly.GetTypes ()
			.Where (t => t.Namespace == null || t == typeof (Screen))
			.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where (f => !f.IsLiteral && !f.IsInitOnly);
		if (initial == null)
			initial = fields.ToDictionary (f => f, f => f.GetValue (null));
		foreach (var pair in initial) {
			object value = pair.Value;
			if (value != null && !(value is string) && !pair.Key.FieldType.IsValueType)
				value = pair.Key.FieldType.IsArray ? ((Array)value).Clone () : Activator.CreateInstance (pair.Key.FieldType);
			if (value is UnityEngine.Object)
				value = null;
			pair.Key.SetValue (null, value);
		}
		Host.Reset ();
		MainScene.Register ();
	}

	/// <summary>What the main menu leaves behind when a room is opened: the text table and the ambient sound.</summary>
	protected static void Boot (string language = "en_US")
	{
		Host.Add<LocalizationManager> ("LocalizationManager").LoadLocalizedText (language);
		GameObject fon = Host.Make ("FonSound", "FonSound");
		fon.GetComponent<AudioSource> ().clip = new AudioClip { name = "menu" };
		fon.AddComponent<FonSound> ();
	}

	/// <summary>
	/// Registers a room scene: the interface every room shares (controls on ContrlPanel, inventory on
	/// the object tagged inv, load on Loading, stepSound), the room's own objects, then its scripts.
	/// </summary>
	protected static void Room (string scene, string[] names, Action scripts = null)
	{
		Host.Register (scene, () => {
			foreach (string name in Interface.Concat (names))
				Host.Make (name);
			Host.Add<stepSound> ("StepSound", "StepSound");
			Host.Add<load> ("Loading");
			Host.Add<inventory> ("Inventory", "inv");
			if (scripts != null)
				scripts ();
			Host.Add<controls> ("ContrlPanel");
		});
	}

	static readonly string[] Interface = {
		"Canvas", "Black", "Menu", "Bag", "Inventory", "inv1", "inv2", "inv3", "inv4", "inv5", "inv6", "itemGet", "choose", "unchoose",
		"lightOnOff", "cameraFlash",
		"Button1", "Button2", "Button3", "Button4", "Button5", "Button6", "Button7", "Button8", "Button9",
		"TextButton1", "TextButton2", "TextButton3", "TextButton4", "TextButton5", "TextButton6", "TextButton7", "TextButton8", "TextButton9",
		"Answ1", "Answ2", "Answ1Text", "Answ2Text", "Skip", "TextPanel", "Text", "Script"
	};

	/// <summary>Opens a scene as the first one, after the menu's leftovers.</summary>
	protected static void Open (string scene, string language = "en_US")
	{
		Boot (language);
		Host.LoadFirst (scene);
	}

	protected static string Scene { get { return SceneManager.GetActiveScene ().name; } }

	protected static GameObject Obj (string name) { return GameObject.Find (name); }

	protected static string Said { get { return Host.Text ("Text"); } }

	protected static AudioSource Sound (string name) { return Obj (name).GetComponent<AudioSource> (); }

	/// <summary>Waits out the 5 s before the text panel takes a tap, then taps it for the next step.</summary>
	protected static void Skip ()
	{
		Host.Run (5);
		Assert.True (Host.Click ("TextPanel"));
	}

	/// <summary>Taps an item's inventory slot: it is chosen, or put back when it is held.</summary>
	protected static void Select (string item) { Host.Click ("inv" + inventory.invList.First (i => i.invObjName == item).invObjNum); }

	protected static string[] Items { get { return inventory.invList.Select (i => i.invObjName).ToArray (); } }

	protected static void NoErrors () { Assert.Empty (Host.Errors); }
}
