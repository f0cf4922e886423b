// The interface every room shares (controls, inventory), the ambient sound, the steps and the rain,
// played in a few room scenes with their own room scripts, or with a minimal one where only the scene matters.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Six room scenes are registered with their real room scripts; other scenes are registered inside
/// a test through Plain or Room, which has to happen before Open loads them.
/// </summary>
public class RoomInterfaceTests : GameTest
{
	/// <summary>A minimal room script: one button on to another scene, and the ambient check every room makes at its start.</summary>
	class PlainRoom : MonoBehaviour
	{
		/// <summary>
		/// next is the scene the button leads to, and button is its number on ContrlPanel, 1 to 9.
		/// </summary>
		public string next = "Exit(22)";
		public int button = 1;

		void Start ()
		{
			// The message name is built from the number, so button 2 sends "showBut2" with the
			// pair "on" and next; DontRequireReceiver keeps a missing handler from raising an
			// error.
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut" + button, new object[] { "on", next }, SendMessageOptions.DontRequireReceiver);
			// Check goes to the object Boot tagged FonSound; the ambient clip, volume and the
			// removal of elevator and beast are expected to follow from it.
			GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
		}
	}

	public RoomInterfaceTests ()
	{
		Room ("Hall1(18)", new[] { "closeDoor" }, () => Host.Add<Hall1> ("Script"));
		Room ("Hall2(4)", new[] { "atmosCharge", "closeDoor", "openDoor", "door202", "stoika", "lift" }, () => {
			Host.Add<hall2> ("Script");
			Host.Add<hall2Touch> ("door203");
			Host.Add<hall2Touch> ("bed");
		});
		Room ("Intro", new[] { "doctorVoice", "ScreamerPaxton", "Doctor", "hand", "Doctor2", "GameName" }, () => Host.Add<Intro> ("Script"));
		Room ("Generator(42)", new[] { "fonBlack", "genLoop", "fixed", "genFail", "genStart", "genGas", "cordSpaek", "bolt", "genStop" }, () => {
			Host.Add<Generator> ("Script");
			Host.Add<generatorTouch> ("generator");
			Host.Add<generatorTouch> ("cabel");
		});
		Room ("BasementHall(41)", new[] { "fonBlack", "shadow", "screamer" }, () => Host.Add<Basement> ("Script"));
		Room ("ChapelIn(36)", new[] { "rain", "fonBlack", "window1", "window2", "altar", "tumba", "leftDoor", "rightDoor", "act6_screamer1",
			"act6_screamer2", "chairs1", "chairs2", "womanTalk", "womanInvis", "fon", "screamer", "screamer2" }, () => Host.Add<ChapelIn> ("Script"));
	}

	static void Plain (string scene, int button = 1, params string[] names)
	{
		// The button number is set on the new component inside the scene builder, before Unity
		// calls Start, so Start already sends the right showBut message.
		Room (scene, names, () => Host.Add<PlainRoom> ("Script").button = button);
	}


	static string SpriteOf (string slot) { return Obj (slot).GetComponent<Image> ().sprite.name; }

	static float Alpha (string slot) { return Obj (slot).GetComponent<Image> ().color.a; }

	static string Key (string key) { return LocalizationManager.instance.GetLocalizedValue (key); }

	/// <summary>
	/// This returns the numbers 1 to 9 of every button whose Button component is enabled, in
	/// ascending order.
	/// </summary>
	static int[] ShownButtons () { return Enumerable.Range (1, 9).Where (i => Obj ("Button" + i).GetComponent<Button> ().enabled).ToArray (); }

	/// <summary>What a pickup does: the item goes into the list, then AddItem shows it.</summary>
	static void Give (string item)
	{
		// The slot number is the count plus one, so items fill slots 1, 2, 3 in the order they are
		// given; AddItem then asks the inventory to show the new item.
		inventory.invList.Add (new invBase (inventory.invList.Count + 1, item));
		GameObject.FindWithTag ("inv").BroadcastMessage ("AddItem", item, SendMessageOptions.DontRequireReceiver);
	}

	[Fact]
	public void ButtonsShowTheirLabelsAndLoadTheirSceneAfterAFadeWithAStep ()
	{
		MainScript.GamePorgress = 20;
		Open ("Hall1(18)");
		Assert.Equal ("hall1: text 1", Host.Text ("Text"));
		Assert.Equal ("hall1: button 1", Host.Text ("TextButton2"));

		Host.Click ("Button2");
		// Pressing a button is expected to start the ScaneOut fade on Black and a step clip at
		// once, and the scene changes between 0.45 s and 0.55 s after that.
		Assert.Contains ("ScaneOut", Obj ("Black").GetComponent<Animation> ().played);
		Assert.StartsWith ("hospital_walk_", Sound ("StepSound").clip.name);
		Assert.True (Sound ("StepSound").isPlaying);
		Host.Run (0.45);
		Assert.Equal ("Hall1(18)", Scene);
		Host.Run (0.1);
		Assert.Equal ("Reception(19)", Scene);
		NoErrors ();
	}

	/// <summary>
	/// The cases cover three progress values: at 20 the stairs lead to LadderIn1, at 30 they stay
	/// shut with the door sound, and at 67 they stay shut while progress rises to 68.
	/// </summary>
	[Theory]
	[InlineData (20, "LadderIn1(16)", "hall1: text 1", false, 20)]
	[InlineData (30, "Hall1(18)", "hall1: text 9", true, 30)]
	[InlineData (67, "Hall1(18)", "hall1: text 10", false, 68)]
	public void HallStairsButtonIsLockedByProgressElseLoadsItsScene (int progress, string scene, string text, bool doorSound, int after)
	{
		MainScript.GamePorgress = progress;
		Open ("Hall1(18)");
		Host.Click ("Button1");
		Assert.Equal (text, Host.Text ("Text"));
		Assert.Equal (doorSound, Sound ("closeDoor").isPlaying);
		// The step sound plays only when the scene really changes.
		Assert.Equal (scene != "Hall1(18)", Sound ("StepSound").isPlaying);
		Host.Run (0.6);
		Assert.Equal (scene, Scene);
		Assert.Equal (after, MainScript.GamePorgress);
		NoErrors ();
	}

	[Fact]
	public void WrongItemAndDoorsSayOneOfTheirLines ()
	{
		// show203door is set before Open so the hall starts with door 203 shown.
		hall2.show203door = 1;
		Open ("Hall2(4)");
		Host.Click ("door203");
		// The door line is one of four variants, so only the pattern is checked.
		Assert.Matches ("^move: closed [1-4]$", Host.Text ("Text"));
		Assert.True (Sound ("closeDoor").isPlaying);
		Give ("ic_key");
		Host.Click ("inv1");
		Host.Click ("bed");
		// Holding ic_key and clicking the bed gives one of the four "wrong" lines.
		Assert.Matches ("^move: wrong [1-4]$", Host.Text ("Text"));

		// The door's button is shut the same way below progress 3, and opens the room from 3 on.
		Host.Click ("inv1");
		Host.Click ("Button5");
		Host.Run (0.6);
		Assert.Equal ("Hall2(4)", Scene);
		Assert.Matches ("^move: closed [1-4]$", Host.Text ("Text"));
		// Progress is raised mid-scene; the next click on the door then sees it without reopening
		// the hall.
		MainScript.GamePorgress = 3;
		Host.Click ("door203");
		Assert.Equal ("move: open 1", Host.Text ("Text"));
		Host.Click ("Button5");
		Host.Run (0.6);
		Assert.Equal ("203(3)", Scene);
		NoErrors ();
	}

	[Theory]
	[InlineData ("en_US", "Answ1", "doc_eng2", "intro_text6")]
	[InlineData ("ru_RU", "Answ2", "doctor3", "intro_text7")]
	public void SkipStepsTheTextAndAnswersPlayTheDoctorInTheTablesLanguage (string language, string answer, string voice, string reply)
	{
		Open ("Intro", language);
		Host.Run (5);
		Assert.Equal (Key ("intro_text1"), Host.Text ("Text"));
		// A tap within the first 5 s of a line is ignored, so the text stays the same; only after
		// waiting does a tap advance it.
		Host.Click ("TextPanel");
		Assert.Equal (Key ("intro_text1"), Host.Text ("Text"));
		Host.Run (5);
		Host.Click ("TextPanel");
		Assert.Equal (Key ("intro_text2"), Host.Text ("Text"));
		Host.Click ("TextPanel");
		Assert.Equal (Key ("intro_text2"), Host.Text ("Text"));
		Host.Run (5);
		Host.Click ("TextPanel");
		Assert.Equal (Key ("intro_text3"), Host.Text ("Text"));
		Assert.Equal (Key ("intro_but1"), Host.Text ("Answ1Text"));
		Assert.Equal (Key ("intro_but2"), Host.Text ("Answ2Text"));

		// The answer chosen and the table's language together pick the doctor clip and the reply
		// key.
		Host.Click (answer);
		Assert.Equal (voice, Sound ("doctorVoice").clip.name);
		Assert.True (Sound ("doctorVoice").isPlaying);
		Assert.Equal (Key (reply), Host.Text ("Text"));
		// After an answer, both answer buttons are expected to be off.
		Assert.False (Obj ("Answ1").GetComponent<Button> ().enabled || Obj ("Answ2").GetComponent<Button> ().enabled);
		Host.Run (5);
		Host.Click ("TextPanel");
		Assert.Equal (Key ("intro_text4"), Host.Text ("Text"));
		Assert.False (Sound ("doctorVoice").isPlaying);
		Obj ("ContrlPanel").BroadcastMessage ("showButSkip");
		Host.Run (5);
		Obj ("ContrlPanel").BroadcastMessage ("hideButSkip");
		// After hideButSkip, both the Skip label and the panel's Button are expected to be off.
		Assert.False (Obj ("Skip").GetComponent<Text> ().enabled || Obj ("TextPanel").GetComponent<Button> ().enabled);
		NoErrors ();
	}

	[Theory]
	[InlineData ("Hall1(18)", 0, new int[0], true)]
	[InlineData ("Lift1(21)", 0, new[] { 1, 2, 4 }, true)]
	[InlineData ("Reception(19)", 35, new[] { 1, 4 }, false)]
	public void BlurHidesTheInterfaceAndItsEndBringsBackTheScenesButtons (string scene, int progress, int[] buttons, bool menu)
	{
		// Plain adds the objects blur and elevator to the scene; the expected buttons and menu
		// state depend on the scene and progress.
		Plain (scene, 1, "blur", "elevator");
		MainScript.GamePorgress = progress;
		Open (scene);
		for (int i = 7; i <= 9; i++)
			Obj ("ContrlPanel").BroadcastMessage ("Showbut", i);
		Obj ("ContrlPanel").BroadcastMessage ("blurAll");
		Assert.Empty (ShownButtons ());
		Assert.False (Obj ("Menu").GetComponent<Image> ().enabled || Obj ("TextPanel").GetComponent<Image> ().enabled);

		Obj ("ContrlPanel").BroadcastMessage ("blurOff");
		// The blur object plays "blur" when the blur starts and "blurOff" when it ends.
		Assert.Equal (new[] { "blur", "blurOff" }, Obj ("blur").GetComponent<Animation> ().played);
		Assert.Equal (buttons, ShownButtons ());
		Assert.Equal (menu, Obj ("Menu").GetComponent<Image> ().enabled);
		Assert.True (Obj ("TextPanel").GetComponent<Image> ().enabled);
		NoErrors ();
	}

	[Fact]
	public void ItemsFillTheSlotsInOrderAreSelectedAndDroppedAndComeBackInTheNextScene ()
	{
		MainScript.GamePorgress = 55;
		Open ("Generator(42)");
		Give ("ic_key");
		Give ("ic_tools");
		Assert.Equal (new[] { "ic_key", "ic_tools" }, new[] { SpriteOf ("inv1"), SpriteOf ("inv2") });
		Assert.Equal (new[] { "ShowInv" }, Obj ("Inventory").GetComponent<Animation> ().played);

		Host.Click ("inv2");
		Assert.Equal ("ic_tools", inventory.invObjName);
		// A held item's slot drops to alpha 0.5, and clicking it again puts it back at alpha 1
		// with an empty invObjName.
		Assert.Equal (0.5f, Alpha ("inv2"));
		Host.Click ("inv2");
		Assert.Equal ("", inventory.invObjName);
		Assert.Equal (1f, Alpha ("inv2"));

		// Trigger and then Bag hide the inventory, so invShow is expected to be 0.
		Host.Send ("Inventory", "Trigger");
		Host.Click ("Bag");
		Assert.Equal ("HideInv", Obj ("Inventory").GetComponent<Animation> ().played.Last ());
		Assert.Equal (0, inventory.invShow);

		Host.Click ("Button2");
		Host.Run (0.6);
		Assert.Equal ("BasementHall(41)", Scene);
		// The static list carries into the next scene, and the slots are rebuilt in the same
		// order.
		Assert.Equal ("ic_tools", SpriteOf ("inv2"));
		Host.Click ("inv2");
		Assert.Equal ("ic_tools", inventory.invObjName);
		NoErrors ();
	}

	[Fact]
	public void UsingUpAnItemClosesTheGap ()
	{
		MainScript.GamePorgress = 55;
		Open ("Generator(42)");
		Give ("ic_key");
		Give ("ic_tools");
		Give ("ic_oil");
		Host.Click ("inv2");
		// Using ic_tools on the cable removes it: ic_oil moves from slot 3 to slot 2, and slot 3
		// shows ic_empty with its button off.
		Host.Click ("cabel");
		Assert.Equal ("generator: text 14", Host.Text ("Text"));
		Assert.Equal (new[] { "ic_key", "ic_oil" }, Items);
		Assert.Equal (new[] { "ic_key", "ic_oil", "ic_empty" }, new[] { SpriteOf ("inv1"), SpriteOf ("inv2"), SpriteOf ("inv3") });
		Assert.False (Obj ("inv3").GetComponent<Button> ().enabled);
		Host.Click ("inv2");
		Assert.Equal ("ic_oil", inventory.invObjName);
		NoErrors ();
	}

	[Fact]
	public void GasAndOilSelectedOneOnTheOtherMergeAndFuelTheGenerator ()
	{
		MainScript.GamePorgress = 55;
		Open ("Generator(42)");
		Give ("ic_gas");
		Give ("ic_key");
		Give ("ic_oil");
		Host.Click ("inv1");
		// Selecting gas and then oil merges them into ic_oilgas, which takes slot 2 once the gap
		// is closed; key stays first.
		Host.Click ("inv3");
		Assert.Equal (new[] { "ic_key", "ic_oilgas" }, Items);
		Assert.Equal ("generator: text 18", Host.Text ("Text"));
		Assert.Equal (new[] { "ic_key", "ic_oilgas", "ic_empty" }, new[] { SpriteOf ("inv1"), SpriteOf ("inv2"), SpriteOf ("inv3") });

		Host.Click ("inv2");
		Host.Click ("generator");
		Assert.Equal ("generator: text 10", Host.Text ("Text"));
		// Fuelling the generator raises progress from 55 to 56 and uses up the merged item.
		Assert.Equal (56, MainScript.GamePorgress);
		Assert.Equal (new[] { "ic_key" }, Items);
		NoErrors ();
	}

	[Fact]
	public void FlashlightCannotBeUsedBeforeScene36 ()
	{
		inventory.invList.Add (new invBase (1, "ic_flashlight"));
		MainScript.GamePorgress = 20;
		Open ("Hall1(18)");
		Host.Click ("inv1");
		// At progress 20 in Hall1 the flashlight is refused with a line: it is neither switched on
		// nor left selected.
		Assert.Equal ("detective3: text 72", Host.Text ("Text"));
		Assert.Equal (0, inventory.flashLightOn);
		Assert.Equal ("", inventory.invObjName);
		NoErrors ();
	}

	[Fact]
	public void FlashlightLightsTheDarkAndAtProgress43MovesTheStoryOn ()
	{
		inventory.invList.Add (new invBase (1, "ic_flashlight"));
		MainScript.GamePorgress = 43;
		Open ("ChapelIn(36)");
		Host.Click ("inv1");
		// At progress 43 the flashlight goes on: its slot at 0.5, the dark overlay at alpha 0.6,
		// and progress moves to 44 with a new line and button label.
		Assert.Equal (1, inventory.flashLightOn);
		Assert.Equal (0.5f, Alpha ("inv1"));
		Assert.Equal (0.6f, Obj ("fonBlack").GetComponent<SpriteRenderer> ().color.a);
		Assert.True (Sound ("lightOnOff").isPlaying);
		Assert.Equal (44, MainScript.GamePorgress);
		Assert.Equal ("detective3: text 29", Host.Text ("Text"));
		Assert.Equal ("detective3: button 3", Host.Text ("TextButton1"));

		Host.Click ("inv1");
		Assert.Equal (0, inventory.flashLightOn);
		Assert.Equal (1f, Alpha ("inv1"));
		// Switching it off brings the overlay back to 0.95 and turns the altar collider off, and
		// progress stays at 44 instead of rising again.
		Assert.Equal (0.95f, Obj ("fonBlack").GetComponent<SpriteRenderer> ().color.a);
		Assert.False (Obj ("altar").GetComponent<BoxCollider2D> ().enabled);
		Assert.Equal (44, MainScript.GamePorgress);
		NoErrors ();
	}

	[Fact]
	public void CameraInTheBasementHallShowsTheNextStoryAtMostEveryTwoSeconds ()
	{
		inventory.invList.Add (new invBase (1, "ic_camera"));
		MainScript.GamePorgress = 50;
		Open ("BasementHall(41)");
		Host.Click ("inv1");
		Assert.Equal ("hall0: text 6", Host.Text ("Text"));
		Assert.Equal (new[] { "Flash1" }, Obj ("fonBlack").GetComponent<Animation> ().played);
		Assert.True (Sound ("cameraFlash").isPlaying);
		Assert.Equal ("B01", Host.Text ("TextButton1"));
		// The camera fires once and is not kept selected.
		Assert.Equal ("", inventory.invObjName);

		Host.Click ("inv1");
		// A second shot right away leaves showBasement at 1; after 2 s the next shot moves it to 2
		// and shows text 7.
		Assert.Equal (1, Basement.showBasement);
		Host.Run (2);
		Host.Click ("inv1");
		Assert.Equal ("hall0: text 7", Host.Text ("Text"));
		Assert.Equal (2, Basement.showBasement);
		NoErrors ();
	}

	[Theory]
	[InlineData (55, true, "generator: text 2")]
	[InlineData (57, false, "hall0: text 28")]
	public void CameraFlashesBelowProgress57 (int progress, bool flash, string text)
	{
		inventory.invList.Add (new invBase (1, "ic_camera"));
		MainScript.GamePorgress = progress;
		Open ("Generator(42)");
		// The generator collider is switched off first, so the assertion can show whether the
		// flash turned it back on.
		Obj ("generator").GetComponent<BoxCollider2D> ().enabled = false;
		Host.Click ("inv1");
		Assert.Equal (flash, Sound ("cameraFlash").isPlaying);
		Assert.Equal (flash, Obj ("generator").GetComponent<BoxCollider2D> ().enabled);
		Assert.Equal (text, Host.Text ("Text"));
		if (flash)
			Assert.Equal (new[] { "Flash" }, Obj ("fonBlack").GetComponent<Animation> ().played);
		NoErrors ();
	}

	/// <summary>
	/// Each case pairs a scene and a progress value with the expected ambient clip and volume;
	/// Plain gives these scenes only the minimal room script.
	/// </summary>
	[Theory]
	[InlineData ("Hall2(4)", 0, "act1", 1f)]
	[InlineData ("CarInStop(12)", 20, "act2", 0.3f)]
	[InlineData ("Road(33)", 40, "menu", 0f)]
	[InlineData ("Generator(42)", 55, "0f_ambience", 1f)]
	[InlineData ("Hall1(18)", 60, "act8", 1f)]
	public void AmbientClipAndVolumeFollowTheSceneAndProgress (string scene, int progress, string clip, float volume)
	{
		Plain (scene);
		MainScript.GamePorgress = progress;
		Open (scene);
		Assert.Equal (clip, Sound ("FonSound").clip.name);
		Assert.Equal (volume, Sound ("FonSound").volume);
		Assert.True (Sound ("FonSound").isPlaying);
		NoErrors ();
	}

	[Theory]
	[InlineData ("Reception(19)", 35, true, false)]
	[InlineData ("CarOut(13)", 20, false, true)]
	public void AmbientCheckRemovesTheElevatorAndTheBeastWhereTheyDontBelong (string scene, int progress, bool elevator, bool beast)
	{
		// Check is expected to destroy elevator in CarOut and beast in Reception, and the menu
		// image shows only when the elevator is gone.
		Plain (scene, 1, "elevator", "beast");
		MainScript.GamePorgress = progress;
		Open (scene);
		Assert.Equal (elevator, Obj ("elevator") != null);
		Assert.Equal (beast, Obj ("beast") != null);
		Assert.Equal (!elevator, Obj ("Menu").GetComponent<Image> ().enabled);
		NoErrors ();
	}

	[Fact]
	public void AmbientAndRainStayOneAcrossScenesAndTheInventoryIsRestored ()
	{
		FonSound roomsOwn = null;
		// Both scenes are registered inside the test, before Open, which is enough because
		// builders only run at load.
		Room ("Altar(37)", new[] { "rain" }, () => {
			PlainRoom room = Host.Add<PlainRoom> ("Script");
			room.next = "Barak(39)";
			room.button = 2;
			Host.Add<rainLoop> ("rain");
		});
		Room ("Barak(39)", new[] { "rain" }, () => {
			Host.Add<PlainRoom> ("Script");
			Host.Add<rainLoop> ("rain");
			// Barak makes its own FonSound object; the test keeps it to show that the one carried
			// over wins.
			roomsOwn = Host.Add<FonSound> ("FonSound", "FonSound");
		});
		inventory.invList.Add (new invBase (1, "ic_flashlight"));
		inventory.flashLightOn = 1;
		inventory.invShow = 1;
		MainScript.GamePorgress = 45;
		Open ("Altar(37)");
		GameObject fon = Obj ("FonSound"), rain = Obj ("rain");
		Assert.Equal ("act6", Sound ("FonSound").clip.name);
		Assert.Equal (0.7f, Sound ("rain").volume);

		Host.Click ("Button2");
		Host.Run (0.6);
		Assert.Equal ("Barak(39)", Scene);
		// Assert.False on a Unity object uses its bool conversion, which is false once the object
		// is destroyed, so Barak's own FonSound is expected to be gone.
		Assert.False (roomsOwn);
		Assert.Same (fon, Obj ("FonSound"));
		Assert.Same (rain, Obj ("rain"));
		Assert.Equal ("act6", Sound ("FonSound").clip.name);
		// The same rain object carries over, and in Barak its volume goes from 0.7 to 0.5 with pan
		// -0.8.
		Assert.Equal (0.5f, Sound ("rain").volume);
		Assert.Equal (-0.8f, Sound ("rain").panStereo);
		// The statics set before Open (flashlight on, inventory shown) are expected to restore the
		// slot alpha and the inventory panel anchor in the new scene.
		Assert.Equal (0.5f, Alpha ("inv1"));
		Assert.Equal (0.852f, Obj ("Inventory").GetComponent<RectTransform> ().anchorMin.y);
		NoErrors ();
	}

	/// <summary>
	/// A null clip means no step sound, as in Road; every case goes to Exit(22), the PlainRoom
	/// default.
	/// </summary>
	[Theory]
	[InlineData ("CarInStop(12)", 1, 0, "rs_cardoor_open")]
	[InlineData ("CarOut(13)", 1, 0, "rs_walk")]
	[InlineData ("Bedroom(26)", 1, 0, "dh_walk_")]
	[InlineData ("LadderOut2(8)", 5, 7, "ladder_door_open")]
	[InlineData ("Road(33)", 1, 0, null)]
	public void StepsSoundByScene (string scene, int button, int progress, string clip)
	{
		// LadderOut2 uses button 5 at progress 7; the other cases use button 1 at progress 0,
		// except Road at 0 as well.
		Plain (scene, button);
		MainScript.GamePorgress = progress;
		Open (scene);
		Host.Click ("Button" + button);
		Assert.Equal (clip != null, Sound ("StepSound").isPlaying);
		if (clip != null)
			Assert.StartsWith (clip, Sound ("StepSound").clip.name);
		Host.Run (0.6);
		Assert.Equal ("Exit(22)", Scene);
		NoErrors ();
	}
}
