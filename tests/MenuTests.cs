/*
 * Registers the Menu, Hall1(18) and CarInStop(12) scenes with the objects their scripts find by
 * name. Each test opens one, drives it with clicks, messages and simulated time, and checks scene
 * names, saved prefs and static game state. Static flags are set and read by reflection from their
 * type.field names, so one save test covers every listed flag. The hint test resets a fixed set of
 * flags to done, applies the changes a case names, and checks which hint text the menu chooses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The pause menu (Menu scene), save and load (load on Loading), the death screen and the hints.</summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// The Menu scene carries load on Loading and menu on Script, whose HintPref prefab holds
	/// hintText.
	/// </summary>
	public MenuTests ()
	{
		Host.Register ("Menu", () => {
			foreach (string name in new[] { "Canvas", "Continue", "Save", "saving", "Hint", "Exit", "ok", "Black" })
				Host.Make (name);
			Host.Add<load> ("Loading");
			GameObject hint = Host.Prefab ("HintPref");
			Host.Make (hint, "hintText");
			Host.Add<menu> ("Script").HintPref = hint;
		});
		Room ("Hall1(18)", new[] { "closeDoor", "DeadScane", "Continue", "Exit" }, () => Host.Add<Hall1> ("Script"));
		// A room of act 2, where the beast belongs, with no room script: the test sends Death as the room's script would.
		Room ("CarInStop(12)", new[] { "DeadScane", "Continue", "Exit", "beast" });
	}

	/// <summary>
	/// Opens the pause menu from a room and waits half a second for the Menu scene.
	/// </summary>
	static void Pause ()
	{
		Host.Click ("Menu");
		Host.Run (0.5);
		Assert.Equal ("Menu", Scene);
	}

	[Fact]
	public void PauseShowsTheTableCaptionsAndContinueReturnsToTheRoomExitToMain ()
	{
		Open ("Hall1(18)");
		Pause ();
		Assert.Equal (new[] { "Continue: Continue", "Save: Save", "saving: Saving...", "Hint: Hint", "Exit: Main menu" },
			Host.VisibleTexts ().Where (t => !t.StartsWith ("Text")).ToArray ());

		Host.Click ("Continue");
		Host.Run (0.5);
		Assert.Equal ("Hall1(18)", Scene);
		Assert.Equal ("hall1: text 1", Host.Text ("Text"));

		Pause ();
		Host.Click ("Exit");
		Host.Run (0.5);
		Assert.Equal ("Main", Scene);
		NoErrors ();
	}

	// Every static that load.cs saves and reads back, by type and field.
	static readonly string[] Flags = (
		"but201.screpka hall2.show202door hall2.show203door hall2.showLift hall2.showStoika hall2.atmosCharge lampa.lampaLight " +
		"but203.findSecKey203 butBrokenCarIn.shadowInCar butCarOut.brokenWindow butBrokenCarIn.takeWire butCarBack.brokLight Lift1.oil " +
		"Podval.knockPodval Reception.openLockReception kitchen.koffeStart bedroom.clothing toilet.rakovina toilet.washup toilet.catScream " +
		"Road.wantSleep but302.photoCamera Archive.numFile Archive.takePhotoWoman ChapelWindow.windowWood KitchenChapel.potCapRemove " +
		"Altar.crossTake Chulan.chulanPhoto Barak.showHintAltar RoadFinal.podmoga but202.findSecKey202 Podval.lockPodval Generator.gasNoil " +
		"Sklad.gasoline Sklad.openSkladBox Sklad.openSkladSafe Janitor.toolboxTake Basement.showBasement Kabinet.cardTake " +
		"BasementDoor.demienRun HospitalLeft.hearScream HospitalLeft.takeWire2 LiftIn1.stageNum LiftIn1.gasButton").Split (' ');

	/// <summary>
	/// Splits a type.field name, finds the type by its plain name in the game's assembly, and
	/// returns its public static field. A name without a dot throws on part[1].
	/// </summary>
	static System.Reflection.FieldInfo Field (string flag)
	{
		string[] part = flag.Split ('.');
		return typeof (MainScript).Assembly.GetType (part [0]).GetField (part [1]);
	}

	[Fact]
	public void SavedGameIsOpenedWithItsStateFromTheMainMenuAfterARestart ()
	{
		MainScript.GamePorgress = 24;
		// Each flag gets a distinct value, 2 for the first up to Flags.Length + 1 for the last, so
		// a flag restored into the wrong field or left unsaved shows up in the check after
		// loading.
		for (int i = 0; i < Flags.Length; i++)
			Field (Flags [i]).SetValue (null, i + 2);
		inventory.invList.Add (new invBase (1, "ic_a"));
		inventory.invList.Add (new invBase (2, "ic_b"));
		Open ("Hall1(18)");
		Pause ();
		Host.Click ("Save");
		Assert.Equal (1, PlayerPrefs.GetInt ("CreateLoad"));
		Assert.Equal (18, PlayerPrefs.GetInt ("savedLevel"));
		// Only two items are held, so slot 3 is saved empty.
		Assert.Equal ("", PlayerPrefs.GetString ("invObjName3"));
		Assert.Contains ("saving", Obj ("saving").GetComponent<Animation> ().played);
		NoErrors ();

		Restart ();
		// Both screamer flags are set after the restart to show that loading a save clears them.
		elevatorScreamer.startEleScreamer = true;
		ChapelIn.womanScreamer = 1;
		Host.LoadFirst ("Main");
		Assert.Equal ("Continue", Host.Text ("NewGame"));
		Host.Click ("NewGame");
		Host.Run (1);

		Assert.Equal ("Hall1(18)", Scene);
		Assert.Equal (24, MainScript.GamePorgress);
		Assert.Equal (Enumerable.Range (2, Flags.Length), Flags.Select (f => (int)Field (f).GetValue (null)));
		Assert.Equal (new[] { "ic_a", "ic_b" }, Items);
		Assert.Equal (new[] { 1, 2 }, inventory.invList.Select (i => i.invObjNum));
		Assert.False (elevatorScreamer.startEleScreamer);
		Assert.Equal (0, ChapelIn.womanScreamer);
		NoErrors ();
	}

	[Theory]
	[InlineData ("Continue", "Hall1(18)")]
	[InlineData ("Exit", "Main")]
	public void DeathScreenCaptionsAtOnceBeastGoneAfterASecondButtonsWiredAfterSix (string button, string scene)
	{
		// The prefs hold a save at level 18 and progress 20 with ic_saved, while memory holds
		// ic_lost. Continue must bring back the saved state.
		PlayerPrefs.SetInt ("savedLevel", 18);
		PlayerPrefs.SetInt ("GamePorgress", 20);
		PlayerPrefs.SetString ("invObjName1", "ic_saved");
		inventory.invList.Add (new invBase (1, "ic_lost"));
		Open ("CarInStop(12)");
		Host.Send ("ContrlPanel", "Death");
		Assert.Equal ("Continue", Host.Text ("Continue"));
		Assert.Equal ("Main menu", Host.Text ("Exit"));
		Assert.Equal (new[] { "deadOn" }, Obj ("DeadScane").GetComponent<Animation> ().played);

		// The beast is still there at 0.95 seconds and gone at one second, when the death sound
		// plays.
		Host.Run (0.95);
		Assert.NotNull (Obj ("beast"));
		Host.Run (0.05);
		Assert.Null (Obj ("beast"));
		Assert.True (Obj ("DeadScane").GetComponent<AudioSource> ().isPlaying);

		// A click in the first second does nothing. About six seconds after Death, the same button
		// works.
		Host.Click (button);
		Host.Run (1);
		Assert.Equal ("CarInStop(12)", Scene);
		Host.Run (4);
		Host.Click (button);
		Host.Run (1);
		Assert.Equal (scene, Scene);
		if (button == "Continue") {
			Assert.Equal (20, MainScript.GamePorgress);
			Assert.Equal (new[] { "ic_saved" }, Items);
		}
		NoErrors ();
	}

	[Fact]
	public void HintIsMadeUnderCanvasSizedByScreenWidthAndATapRemovesIt ()
	{
		Open ("Menu");
		Host.Click ("Hint");
		GameObject hint = Obj ("HintPref(Clone)");
		Assert.Same (Obj ("Canvas").transform, hint.transform.parent);
		// The hint's font size is screen width divided by 38 in integers: 1920 / 38 gives 50.
		Assert.Equal (1920 / 38, Obj ("hintText").GetComponent<UnityEngine.UI.Text> ().fontSize);
		Assert.Equal ("hint: text 1", Host.Text ("hintText"));

		Host.Click ("HintPref(Clone)");
		Assert.Null (Obj ("HintPref(Clone)"));
		NoErrors ();
	}

	// The hint's flags start as done (no ending chosen); a case changes the ones it names.
	static readonly Dictionary<string, Action> Change = new Dictionary<string, Action> {
		{ "", () => { } },
		{ "clothing", () => bedroom.clothing = 3 },
		{ "sink", () => toilet.rakovina = 0 },
		{ "photos", () => Chulan.chulanPhoto = 2 },
		{ "photoWoman", () => Archive.takePhotoWoman = 0 },
		{ "key203", () => but203.findSecKey203 = 0 },
		{ "padlocks", () => Podval.lockPodval = 1 },
		{ "gasoline", () => Sklad.gasoline = 0 },
		{ "toolbox", () => Janitor.toolboxTake = 0 },
		{ "card", () => Kabinet.cardTake = 0 },
		{ "demienRun", () => BasementDoor.demienRun = 1 },
		{ "wantSleep", () => Road.wantSleep = 1 },
		{ "podmoga", () => RoadFinal.podmoga = 1 },
	};

	[Theory]
	[InlineData (24, "clothing sink", 11)]
	[InlineData (24, "sink", 12)]
	[InlineData (24, "", 13)]
	[InlineData (49, "photos", 24)]
	[InlineData (50, "photos", 24)]
	[InlineData (50, "", 38)]
	[InlineData (54, "photoWoman key203", 27)]
	[InlineData (54, "key203 padlocks", 28)]
	[InlineData (54, "padlocks gasoline", 29)]
	[InlineData (54, "gasoline toolbox", 30)]
	[InlineData (54, "toolbox", 31)]
	[InlineData (55, "", 32)]
	[InlineData (56, "card", 33)]
	[InlineData (56, "", 38)]
	[InlineData (68, "demienRun", 36)]
	[InlineData (69, "demienRun", 37)]
	[InlineData (69, "demienRun wantSleep", 38)]
	[InlineData (69, "demienRun podmoga", 38)]
	[InlineData (69, "", 38)]
	public void HintFollowsProgressAndFlagsFirstMatchWins (int progress, string changed, int text)
	{
		// These are the done values. The earliest unmet step wins: at progress 24, clothing and
		// sink unmet give text 11, sink alone gives 12, and neither gives 13. At 69, demienRun
		// alone gives 37, but adding wantSleep or podmoga gives 38.
		MainScript.GamePorgress = progress;
		bedroom.clothing = 4;
		toilet.rakovina = 1;
		Chulan.chulanPhoto = 3;
		Archive.takePhotoWoman = but203.findSecKey203 = Sklad.gasoline = Janitor.toolboxTake = Kabinet.cardTake = 1;
		Podval.lockPodval = 2;
		foreach (string key in changed.Split (' '))
			Change [key] ();
		Open ("Menu");
		Host.Click ("Hint");
		Assert.Equal ("hint: text " + text, Host.Text ("hintText"));
		NoErrors ();
	}
}
