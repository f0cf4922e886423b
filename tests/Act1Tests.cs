// Act 1, the hospital's second floor (progress 0 to 8): each room from its scene's start to its result.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, so the constructor registers the act's rooms before
/// every test. Tests seed static state such as MainScript.GamePorgress, inventory.invList or a room
/// script's flags before Open, and the asserts right after Open show that the room's opening text
/// and objects follow those values.
/// </summary>
public class Act1Tests : GameTest
{
	public Act1Tests () { Rooms (); }

	/// <summary>
	/// Attaches a new T to each named object in turn; a room's hotspots share one script type, so a
	/// group of them takes one call.
	/// </summary>
	static void On<T> (params string[] names) where T : MonoBehaviour, new()
	{
		foreach (string name in names)
			Host.Add<T> (name);
	}

	/// <summary>What the scene holds hidden until the room's script shows it: the sprite and the collider are off.</summary>
	static void Hidden (params string[] names)
	{
		foreach (string name in names) {
			// Only the SpriteRenderer and the BoxCollider2D are switched off here, while
			// HospitalFloorRooms.Hidden switches every Collider2D.
			Host.Make (name).GetComponent<SpriteRenderer> ().enabled = false;
			Host.Make (name).GetComponent<BoxCollider2D> ().enabled = false;
		}
	}

	/// <summary>
	/// The death overlay's objects; rooms where the player can die append them to their own list,
	/// so the tests can read DeadScane's played clips and the Continue and Exit captions.
	/// </summary>
	static readonly string[] deathScreen = { "DeadScane", "Continue", "Exit" };

	/// <summary>The act's room scenes, built from the names their scripts look up.</summary>
	static void Rooms ()
	{
		// Each Room call takes the scene's name, the plain objects it holds and a setup that
		// attaches scripts. The names follow the stub's build list, where a trailing "(N)" is read
		// as build index N, so a room loaded by number and one loaded by name are the same.
		Room ("Intro", new[] { "Black", "doctorVoice", "ScreamerPaxton", "Doctor", "hand", "Doctor2", "GameName" }, () => Host.Add<Intro> ("Script"));
		Room ("201(1)", new[] { "Black", "blur", "closeDoor" }, () => {
			Host.Add<but201> ("Script");
			// The lock minigame is a prefab that the door's script instantiates (the tests find it
			// as lockGame(Clone)), so the pick with its game201, the three pins, backGame and the
			// lockpick sprites are made under the prefab, not in the scene.
			GameObject game = Host.Prefab ("lockGame");
			Host.Make (game, "pick").AddComponent<game201> ();
			foreach (string name in new[] { "pin1", "pin2", "pin3", "backGame", "lockpick1", "lockpick2", "lockpick3" })
				Host.Make (game, name);
			On<but201Touch> ("chair", "plakat", "screpka");
			but201Touch door = Host.Add<but201Touch> ("dver");
			door.GamePref = game;
			// The door holds both prefabs; the paperclip test clicks the instantiated
			// pushGame(Clone) and expects both clones to be gone after the win.
			door.ButPref = Host.Prefab ("pushGame");
			// The room's hotspots wait switched off: the script's first colSwitch turns them on.
			foreach (string name in new[] { "chair", "plakat", "screpka", "dver" })
				Host.Make (name).GetComponent<BoxCollider2D> ().enabled = false;
		});
		Room ("Hall2(4)", new[] { "Black", "blur", "atmosCharge", "openDoor", "closeDoor" }, () => {
			Host.Add<hall2> ("Script");
			On<hall2Touch> ("door202", "door203", "bed", "stoika", "lift");
		});
		Room ("StoikaOut2(5)", new[] { "Black", "blur", "lampa", "TextList", "paperFlip" }, () => {
			Host.Add<StoikaOut2> ("Script");
			On<stoikaOutTouch> ("stul", "plakat1", "plakat2", "ShowList");
		});
		Room ("StoikaIn2(6)", new[] { "Black", "blur", "lock/z", "lock/x", "closeCollider", "openLock1", "openLock2", "openLock3", "openLock4",
			"pushBut1", "pushBut2", "passRight", "passWrong", "safeOpen", "boxOpen", "dollLaugh", "dollRun", "dollOpenDoor", "SvetBlack", "lampBalb" }, () => {
			Host.Add<StoikaIn2> ("Script");
			On<stoikaInTouch> ("monitor", "plakat2", "stakan", "stul", "doll", "list", "safe", "lock", "closeCollider", "BoxClose", "photoSmall");
			// Ten keypad keys, lock/0 to lock/9, one per digit, so Press can turn each character
			// of a code into the matching key's name.
			for (int i = 0; i < 10; i++)
				Host.Add<pushButLock> ("lock/" + i);
			Host.Add<lampa> ("lampa");
			Host.Add<openDoor> ("doorOpen");
			// The safe and the box start hidden; the asserts show the box's sprite coming on after
			// the right code and the safe's collider after the ring is taken.
			Hidden ("safe", "BoxClose");
		});
		Room ("203(3)", new[] { "Black", "blur", "shuffle", "pianoDrop", "fon", "plateSlide", "platePlace", "plakat", "screamer", "Main Camera", "closeDoor" }.Concat (deathScreen).ToArray (), () => {
			Host.Add<but203> ("Script");
			On<but203Touch> ("butilka", "utka", "okno", "nadpisi", "nadpisi2", "nadpisi3", "nadpisi4");
			// The plate and both keys share the tarelka script and start hidden until the room's
			// script shows them.
			On<tarelka> ("tarelka", "key", "key2");
			Hidden ("tarelka", "key", "key2");
		});
		Room ("Lift2(7)", new[] { "Black", "SvetBlackLift", "fon", "liftOpen", "pushButton" }, () => {
			Host.Add<LiftOut2> ("Script");
			Host.Add<liftBut> ("liftBut");
			On<liftOut2Touch> ("plakat", "openDoor");
		});
		Room ("LadderOut2(8)", new[] { "Black", "closeDoor", "openDoor" }, () => {
			Host.Add<LadderOut2> ("Script");
			On<ladderOut2Touch> ("znak", "dirt1", "dirt2", "door");
		});
		Room ("LadderIn2(9)", new[] { "Black" }, () => Host.Add<LadderIn2> ("Script"));
		// This room has no Script object: the light switch alone drives it, and the death overlay
		// is appended for its screamer.
		Room ("LadderIn3(30)", new[] { "Dark", "screamer", "man" }.Concat (deathScreen).ToArray (), () => Host.Add<ladderIn3ButtonLight> ("butLight"));
		Room ("LadderIn1(10)", new[] { "Black", "pianoDrop", "headNoise", "bodyFall" }, () => {
			Host.Add<LadderIn1> ("Script");
			// endAct1 sits on the White object, whose Act1End clip the act's last test checks.
			Host.Add<endAct1> ("White");
		});
	}


	/// <summary>
	/// Visible texts come as "TextButtonN: caption", as the expected arrays show; keeping only that
	/// prefix drops the narration and other texts, so an assert lists just the offered choices, in
	/// the order VisibleTexts gives them.
	/// </summary>
	static string[] Buttons { get { return Host.VisibleTexts ().Where (t => t.StartsWith ("TextButton")).ToArray (); } }

	/// <summary>
	/// Reads the static MainScript.GamePorgress, which outlives scene loads, so a value set before
	/// Open or by one room is seen by the next.
	/// </summary>
	static int Progress { get { return MainScript.GamePorgress; } }


	/// <summary>A button that leads to another room: the tap, then the half-second fade.</summary>
	static void Walk (string button)
	{
		Host.Click (button);
		// 0.55 s is just past the half-second fade, so the scene change requested when the fade
		// ends has been applied before the next assert reads Scene.
		Host.Run (0.55);
	}

	static void Press (string code)
	{
		// Clicks one key per character, so "1945" taps lock/1, lock/9, lock/4 and lock/5; the
		// keypad must already be open through a click on lock.
		foreach (char key in code)
			Host.Click ("lock/" + key);
	}

	[Fact]
	public void IntroPlaysTheDoctorAndThePaxtonRevealThenLoadsRoom201 ()
	{
		Open ("Intro");
		// Nothing is said in the first seconds; five seconds bring the first line, and each Skip
		// moves to the next.
		Host.Run (5);
		Assert.Equal ("intro: text 1", Said);
		Skip ();
		Assert.Equal ("intro: text 2", Said);
		Skip ();
		Assert.Equal ("intro: text 3", Said);
		Assert.Equal ("doc_eng1", Sound ("doctorVoice").clip.name);
		Assert.True (Sound ("doctorVoice").isPlaying);
		Assert.Equal ("intro: button 1", Host.Text ("Answ1Text"));
		Assert.Equal ("intro: button 2", Host.Text ("Answ2Text"));
		Host.Click ("Answ1");
		Assert.Equal ("intro: text 6", Said);
		Assert.Equal ("doc_eng2", Sound ("doctorVoice").clip.name);
		Skip ();
		Assert.Equal ("intro: text 4", Said);
		Assert.False (Sound ("doctorVoice").isPlaying);
		Skip ();
		Assert.Equal ("intro: text 5", Said);
		Assert.True (Sound ("ScreamerPaxton").isPlaying);
		// 14.3 s and then 0.3 s more bracket the load: at the first check the title animation has
		// played but Intro is still loaded, at the second room 201 has opened with its first line.
		Host.Run (14.3);
		Assert.Equal ("Intro", Scene);
		Assert.Contains ("ShowGameName", Obj ("GameName").GetComponent<Animation> ().played);
		Host.Run (0.3);
		Assert.Equal ("201(1)", Scene);
		Assert.Equal ("201: text 1", Said);
		NoErrors ();
	}

	/// <summary>
	/// Only ru_RU picks the Russian clips, and the de_DE row expects the English ones. The reply
	/// text is read from LocalizationManager instead of a fixed string, so the same assert holds in
	/// both languages.
	/// </summary>
	[Theory]
	[InlineData ("ru_RU", "doctor1", "doctor3")]
	[InlineData ("de_DE", "doc_eng1", "doc_eng3")]
	public void DoctorSpeaksRussianOnlyWithTheRussianTable (string language, string voice, string reply)
	{
		Open ("Intro", language);
		Host.Run (5);
		Skip ();
		Skip ();
		Assert.Equal (voice, Sound ("doctorVoice").clip.name);
		Host.Click ("Answ2");
		Assert.Equal (reply, Sound ("doctorVoice").clip.name);
		Assert.Equal (LocalizationManager.instance.GetLocalizedValue ("intro_text7"), Said);
		NoErrors ();
	}

	[Fact]
	public void Room201PaperclipPicksTheDoorLockAndLeadsToTheHall ()
	{
		Open ("201(1)");
		Assert.Equal ("201: text 1", Said);
		// Without the paperclip, the door only answers with text 6.
		Host.Click ("dver");
		Assert.Equal ("201: text 6", Said);
		Host.Click ("screpka");
		Assert.Equal ("201: text 8", Said);
		// The paperclip becomes the ic_pin item, which must be selected before the door opens the
		// minigame.
		Assert.Equal (new[] { "ic_pin" }, Items);
		Select ("ic_pin");
		Host.Click ("dver");
		// While the minigame is up the door's collider is off; the win switches it back on, as
		// checked further down.
		Assert.False (Obj ("dver").GetComponent<BoxCollider2D> ().enabled);
		Host.Click ("pushGame(Clone)");
		// One hit of the pick on each of the three pins.
		foreach (string pin in new[] { "pin1", "pin2", "pin3" })
			Host.Trigger ("pick", pin);
		// The result is checked only 1.05 s after the third hit: progress 1, the pin used up, both
		// clones gone and the door tappable again.
		Host.Run (1.05);
		Assert.Equal (1, Progress);
		Assert.Empty (Items);
		Assert.Equal ("201: text 3", Said);
		Assert.Null (Obj ("lockGame(Clone)"));
		Assert.Null (Obj ("pushGame(Clone)"));
		Assert.True (Obj ("dver").GetComponent<BoxCollider2D> ().enabled);
		// After the win the room offers one way out, Button4, which leads to the hall.
		Assert.Equal (new[] { "TextButton4: 201: button 1" }, Buttons);
		Walk ("Button4");
		Assert.Equal ("Hall2(4)", Scene);
		NoErrors ();
	}

	[Fact]
	public void LockPickOpensOnTheThirdHitAndBackLeavesItShut ()
	{
		// Seeds the state after taking the paperclip, with the item in the inventory and
		// but201.screpka at 1, so the test goes straight to the lock.
		inventory.invList.Add (new invBase (1, "ic_pin"));
		but201.screpka = 1;
		Open ("201(1)");
		Select ("ic_pin");
		Host.Click ("dver");
		// backGame closes the minigame without a result: the clone is gone and the door is
		// tappable again.
		Host.Click ("backGame");
		Assert.Null (Obj ("lockGame(Clone)"));
		Assert.True (Obj ("dver").GetComponent<BoxCollider2D> ().enabled);
		Host.Click ("dver");
		// pin1 is hit twice and, after 1.05 s, progress is still 0 with the game open; one more
		// hit, on pin2, wins, so the test expects the third hit on any pins to open the lock, not
		// one hit on each pin.
		Host.Trigger ("pick", "pin1");
		Host.Trigger ("pick", "pin1");
		Host.Run (1.05);
		Assert.Equal (0, Progress);
		Assert.NotNull (Obj ("lockGame(Clone)"));
		Host.Trigger ("pick", "pin2");
		Host.Run (1.05);
		Assert.Equal (1, Progress);
		Assert.Null (Obj ("lockGame(Clone)"));
		NoErrors ();
	}

	[Fact]
	public void Room201AfterTheWinOffersOnlyTheWayOut ()
	{
		// Progress 1 with screpka at 1 is the state after the win: the opening text becomes text 2
		// and the paperclip object is gone.
		MainScript.GamePorgress = 1;
		but201.screpka = 1;
		Open ("201(1)");
		Assert.Equal ("201: text 2", Said);
		Assert.Null (Obj ("screpka"));
		Host.Click ("dver");
		Assert.Equal ("201: text 7", Said);
		Assert.Equal (new[] { "TextButton4: 201: button 1" }, Buttons);
		NoErrors ();
	}

	[Fact]
	public void HallRevealsEachPlaceOnItsFirstTap ()
	{
		MainScript.GamePorgress = 1;
		Open ("Hall2(4)");
		Assert.Equal ("hall2: text 1", Said);
		Assert.True (Sound ("atmosCharge").isPlaying);
		// Before any tap only two buttons are shown; each place's button appears after its first
		// tap.
		Assert.Equal (new[] { "TextButton1: hall2: button 1", "TextButton2: hall2: button 6" }, Buttons);
		foreach (string place in new[] { "door203", "stoika", "lift", "door202" })
			Host.Click (place);
		// The reveal shows the hall's own text again; the place's text comes on the next tap.
		Assert.Equal ("hall2: text 1", Said);
		// Sorted before comparing, so the check does not depend on the order in which VisibleTexts
		// lists the buttons.
		Assert.Equal (new[] { "TextButton1: hall2: button 1", "TextButton2: hall2: button 6", "TextButton3: hall2: button 2",
			"TextButton4: hall2: button 5", "TextButton5: hall2: button 3", "TextButton6: hall2: button 4" }, Buttons.OrderBy (b => b));
		Host.Click ("door203");
		// Door 203 refuses at progress 1; only the start of the text is fixed.
		Assert.StartsWith ("move: closed", Said);
		Host.Click ("door202");
		Assert.Equal ("hall2: text 2", Said);
		Host.Click ("stoika");
		Assert.Equal ("hall2: text 5", Said);
		Host.Click ("lift");
		Assert.Equal ("hall2: text 6", Said);
		Host.Click ("bed");
		Assert.Equal ("hall2: text 4", Said);
		// TextButton4 carries hall2: button 5, the way to the counter.
		Walk ("Button4");
		Assert.Equal ("StoikaOut2(5)", Scene);
		NoErrors ();
	}

	/// <summary>
	/// The rows come in pairs on either side of a door's threshold: door 203 opens from progress 3,
	/// door 202 from 53 and the stairs down from 7. Below it the room stays loaded and the
	/// closeDoor sound plays.
	/// </summary>
	[Theory]
	[InlineData ("Hall2(4)", 2, "Button5", "Hall2(4)")]
	[InlineData ("Hall2(4)", 3, "Button5", "203(3)")]
	[InlineData ("Hall2(4)", 52, "Button3", "Hall2(4)")]
	[InlineData ("Hall2(4)", 53, "Button3", "202(2)")]
	[InlineData ("LadderOut2(8)", 6, "Button5", "LadderOut2(8)")]
	[InlineData ("LadderOut2(8)", 7, "Button5", "LadderIn2(9)")]
	public void DoorsStayLockedBelowTheirProgress (string room, int progress, string door, string next)
	{
		MainScript.GamePorgress = progress;
		// Marks both hall doors as revealed, so Button3 and Button5 are offered without first
		// tapping the doors.
		hall2.show202door = hall2.show203door = 1;
		Open (room);
		Walk (door);
		Assert.Equal (next, Scene);
		if (next == room)
			Assert.True (Sound ("closeDoor").isPlaying);
	}

	[Fact]
	public void CounterNoteOpensAndClosesThenLeadsBehindTheCounter ()
	{
		MainScript.GamePorgress = 1;
		hall2.showLift = 1;
		Open ("StoikaOut2(5)");
		Assert.Equal ("stoikaOut: text 1", Said);
		string[] buttons = { "TextButton1: hall2: button 6", "TextButton3: 201: button 1", "TextButton4: stoikaOut: button 1", "TextButton5: hall2: button 4" };
		Assert.Equal (buttons, Buttons);
		// ShowList opens the note: its text goes to TextList, and the chair's collider is off
		// while it is open.
		Host.Click ("ShowList");
		Assert.Equal ("stoikaOut: text 4", Host.Text ("TextList"));
		Assert.False (Obj ("stul").GetComponent<BoxCollider2D> ().enabled);
		// This tap on the chair, whose collider is off, is expected to have no effect: the next
		// ShowList closes the note with its own text 5 and the buttons are unchanged.
		Host.Click ("stul");
		Host.Click ("ShowList");
		Assert.Equal ("stoikaOut: text 5", Said);
		Assert.True (Obj ("stul").GetComponent<BoxCollider2D> ().enabled);
		Assert.Equal (buttons, Buttons);
		Host.Click ("plakat1");
		Assert.Equal ("stoikaOut: text 3", Said);
		Walk ("Button4");
		Assert.Equal ("StoikaIn2(6)", Scene);
		NoErrors ();
	}

	[Fact]
	public void BehindTheCounterTheLampTheKeypadAndTheBoxGiveTheRing ()
	{
		MainScript.GamePorgress = 1;
		Open ("StoikaIn2(6)");
		Assert.Equal ("stoikaIn: text 5", Said);
		// The first tap on the lamp lights it and removes SvetBlack; the second gives text 2 and
		// sets the static lampa.lampaLight, which Lift2(7) later reads.
		Host.Click ("lampa");
		Assert.Equal ("stoikaIn: text 1", Said);
		Assert.Null (Obj ("SvetBlack"));
		Host.Click ("lampa");
		Assert.Equal ("stoikaIn: text 2", Said);
		Assert.Equal (1, lampa.lampaLight);
		Host.Click ("lock");
		Press ("1945");
		// The keypad's result comes after a delay, hence 2.05 s before progress, text and sound
		// are checked; the right code removes the lock and shows the box.
		Host.Run (2.05);
		Assert.Equal (2, Progress);
		Assert.Equal ("stoikaIn: text 3", Said);
		Assert.True (Sound ("safeOpen").isPlaying);
		Assert.Null (Obj ("lock"));
		Assert.True (Obj ("BoxClose").GetComponent<SpriteRenderer> ().enabled);
		Host.Click ("BoxClose");
		Assert.Contains ("ShowBox", Obj ("BoxClose").GetComponent<Animation> ().played);
		// The ShowBox clip brings the box to the front and makes it clickable again.
		Obj ("BoxClose").GetComponent<SpriteRenderer> ().sortingOrder = 30;
		Obj ("BoxClose").GetComponent<BoxCollider2D> ().enabled = true;
		Host.Click ("BoxClose");
		Assert.Equal ("boxOpen", Obj ("BoxClose").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Null (Obj ("doll"));
		// The third tap on the box takes the ring: progress 3, the box removed and the safe
		// tappable.
		Host.Click ("BoxClose");
		Assert.Equal (3, Progress);
		Assert.Equal (new[] { "ic_ring" }, Items);
		Assert.Equal ("stoikaIn: text 14", Said);
		Assert.True (Sound ("dollLaugh").isPlaying);
		Assert.Null (Obj ("BoxClose"));
		Assert.True (Obj ("safe").GetComponent<BoxCollider2D> ().enabled);
		Assert.Equal (new[] { "TextButton3: stoikaIn: button 1" }, Buttons);
		NoErrors ();
	}

	[Fact]
	public void KeypadResetsAfterAWrongCodeAndTakesNoFifthDigit ()
	{
		MainScript.GamePorgress = 1;
		Open ("StoikaIn2(6)");
		Host.Click ("lock");
		// Five presses: the first four, 1944, form a wrong code, and the fifth is expected not to
		// count as a new first digit, since after the reset the field is empty and 1945 alone then
		// opens the lock.
		Press ("19445");
		Host.Run (2.05);
		Assert.Equal (1, Progress);
		Assert.True (Sound ("passWrong").isPlaying);
		Assert.Equal ("", StoikaIn2.codeTumba);
		Assert.False (Obj ("openLock4").GetComponent<SpriteRenderer> ().enabled);
		Assert.NotNull (Obj ("lock"));
		Press ("1945");
		Host.Run (2.05);
		Assert.Equal (2, Progress);
		NoErrors ();
	}

	[Fact]
	public void Room203PlateTakesTheRingAndGivesTheLadderKey ()
	{
		MainScript.GamePorgress = 3;
		// Progress 3 with the ring in hand is the state after the counter.
		inventory.invList.Add (new invBase (1, "ic_ring"));
		Open ("203(3)");
		Assert.Equal ("203: text 1", Said);
		// Five seconds in, the room moves progress from 3 to 4 by itself and shows text 5.
		Host.Run (5);
		Assert.Equal (4, Progress);
		Assert.Equal ("203: text 5", Said);
		Host.Click ("tarelka");
		Assert.Equal ("203: text 12", Said);
		Select ("ic_ring");
		// With the ring selected the plate takes it: progress 5 and an empty inventory.
		Host.Click ("tarelka");
		Assert.Equal (5, Progress);
		Assert.Empty (Items);
		Assert.Equal ("203: text 14", Said);
		// Out to the hall and back through door 203, whose first tap there only reveals its
		// button, so the room opens again at progress 5, with text 3 and the key in reach.
		Walk ("Button4");
		Host.Click ("door203");
		Walk ("Button5");
		Assert.Equal ("203(3)", Scene);
		Assert.Equal ("203: text 3", Said);
		// The key takes two taps 1.05 s apart before it is in the inventory, at progress 6.
		Host.Click ("key");
		Host.Run (1.05);
		Host.Click ("key");
		Assert.Equal (6, Progress);
		Assert.Equal (new[] { "ic_keyLadder" }, Items);
		Assert.Equal ("203: text 10", Said);
		Assert.Null (Obj ("key"));
		NoErrors ();
	}

	[Fact]
	public void UnderTheBedIsTheScreamerAndTheDeathScreen ()
	{
		MainScript.GamePorgress = 4;
		Open ("203(3)");
		Assert.Equal ("203: text 2", Said);
		// Clicked directly rather than through Walk: here Button3 starts the look under the bed,
		// and the scene must stay 203(3).
		Host.Click ("Button3");
		Assert.Equal ("203(3)", Scene);
		// 6.65 s later the screamer plays and the overlay's deadOn clip has started; its captions
		// are English, as no language is passed to Open.
		Host.Run (6.65);
		Assert.True (Sound ("screamer").isPlaying);
		Assert.Contains ("deadOn", Obj ("DeadScane").GetComponent<Animation> ().played);
		Assert.Equal ("Continue", Host.Text ("Continue"));
		Assert.Equal ("Main menu", Host.Text ("Exit"));
		Host.Run (6);
		// Exit leads to the Main scene once the fade has run.
		Host.Click ("Exit");
		Host.Run (0.55);
		Assert.Equal ("Main", Scene);
		NoErrors ();
	}

	[Theory]
	[InlineData (0)]
	[InlineData (1)]
	public void LiftIsDarkUntilTheLampIsLitAndDoesNotComeYet (int light)
	{
		MainScript.GamePorgress = 3;
		// lampaLight 0 keeps SvetBlackLift in the lift room and 1 removes it, as the row's assert
		// compares.
		lampa.lampaLight = light;
		hall2.showStoika = 1;
		Open ("Lift2(7)");
		Assert.Equal (light == 0, Obj ("SvetBlackLift") != null);
		Assert.Equal ("liftOut2: text 1", Said);
		Assert.Equal (new[] { "TextButton1: 201: button 1", "TextButton4: hall2: button 5" }, Buttons);
		// At progress 3 the call button only gives text 8: the lift does not come yet.
		Host.Click ("liftBut");
		Assert.Equal ("liftOut2: text 8", Said);
		Host.Click ("openDoor");
		Assert.Equal ("liftOut2: text 12", Said);
		Host.Click ("plakat");
		Assert.Equal ("liftOut2: text 2", Said);
		NoErrors ();
	}

	[Fact]
	public void LadderKeyOpensTheStairsDown ()
	{
		MainScript.GamePorgress = 6;
		// Progress 6 with the ladder key is the state after room 203.
		inventory.invList.Add (new invBase (1, "ic_keyLadder"));
		Open ("LadderOut2(8)");
		Assert.Equal ("ladderOut2: text 1", Said);
		Host.Click ("door");
		Assert.Equal ("ladderOut2: text 4", Said);
		Select ("ic_keyLadder");
		Host.Click ("door");
		Assert.Equal (7, Progress);
		Assert.Empty (Items);
		Assert.Equal ("ladderOut2: text 6", Said);
		Walk ("Button5");
		Assert.Equal ("LadderIn2(9)", Scene);
		// The stairs' opening text is ladderOut2: text 7, and of its three buttons Button5 leads
		// further down.
		Assert.Equal ("ladderOut2: text 7", Said);
		Assert.Equal (new[] { "TextButton1: ladderOut2: button 4", "TextButton4: ladderOut2: button 3", "TextButton5: ladderOut2: button 2" }, Buttons);
		Walk ("Button5");
		Assert.Equal ("LadderIn1(10)", Scene);
		NoErrors ();
	}

	/// <summary>
	/// LadderIn1 holds two places in the build list, 10 and 16; progress 8, which LadderIn1(10)
	/// sets on arrival, sends the same button to the act-3 copy.
	/// </summary>
	[Theory]
	[InlineData (7, "LadderIn1(10)")]
	[InlineData (8, "LadderIn1(16)")]
	public void StairsDownLeadToTheDeadManOnlyBeforeHeIsSeen (int progress, string next)
	{
		MainScript.GamePorgress = progress;
		Open ("LadderIn2(9)");
		Walk ("Button5");
		Assert.Equal (next, Scene);
	}

	[Fact]
	public void ThirdFloorLightSwitchIsAScreamerAndDeath ()
	{
		MainScript.GamePorgress = 7;
		Open ("LadderIn3(30)");
		Assert.Equal ("ladder3: text 1", Said);
		// The only button here is TextButton2, carrying ladder1: button 2.
		Assert.Equal (new[] { "TextButton2: ladder1: button 2" }, Buttons);
		Host.Click ("butLight");
		// The switch hides the Dark image, plays the screamer and disables its own collider; the
		// death overlay follows after three seconds.
		Assert.False (Obj ("Dark").GetComponent<Image> ().enabled);
		Assert.True (Sound ("screamer").isPlaying);
		Assert.False (Obj ("butLight").GetComponent<BoxCollider2D> ().enabled);
		Host.Run (3);
		Assert.Contains ("deadOn", Obj ("DeadScane").GetComponent<Animation> ().played);
		Assert.Equal ("Continue", Host.Text ("Continue"));
		NoErrors ();
	}

	[Fact]
	public void DeadManEndsTheActIntoActTwo ()
	{
		MainScript.GamePorgress = 7;
		Open ("LadderIn1(10)");
		// Arrival alone moves progress from 7 to 8.
		Assert.Equal (8, Progress);
		Assert.Equal ("ladder1: text 1", Said);
		Skip ();
		Assert.Equal ("ladder1: text 2", Said);
		Assert.Contains ("Act1End", Obj ("White").GetComponent<Animation> ().played);
		// startAct2 is sent to White by hand, in place of the Act1End clip calling it.
		Host.Send ("White", "startAct2");
		// 5.9 s and then 0.2 s more bracket the wait before ActChange loads with ChooseAct at 2.
		Host.Run (5.9);
		Assert.Equal ("LadderIn1(10)", Scene);
		Host.Run (0.2);
		Assert.Equal ("ActChange", Scene);
		Assert.Equal (2, MainScript.ChooseAct);
		NoErrors ();
	}
}
