// Act 7: the hospital at night and the basement (progress 51 to 59), in one play and room by room.
// NightTest holds the rooms that acts 7 and 8 share and the player's moves.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Shared setup for the night rooms. Every scene gets the common objects, and ActChange gets a Play
/// button whose click calls changeAct on the freshly added script.
/// </summary>
public abstract class NightTest : GameTest
{
	/// <summary>What these rooms need beside the shared interface: the blur, door and camera sounds, the death screen.</summary>
	static readonly string[] Common = { "blur", "closeDoor", "cameraFlash", "DeadScane", "Continue", "Exit" };

	/// <summary>A room from a space-separated name list ("Main_Camera" is "Main Camera").</summary>
	protected static void Night (string scene, string names, Action scripts)
	{
		// Empty entries are dropped, so an empty name list gives a room with only the common
		// objects; the underscores are turned back into spaces.
		Room (scene, Common.Concat (names.Split (' ', StringSplitOptions.RemoveEmptyEntries).Select (n => n.Replace ('_', ' '))).ToArray (), scripts);
	}

	protected static void On<T> (string names) where T : MonoBehaviour, new()
	{
		// Unlike Night, this split keeps empty entries, so names must be separated by single
		// spaces.
		foreach (string name in names.Split (' '))
			Host.Add<T> (name);
	}

	protected NightTest ()
	{
		Host.Register ("ActChange", () => {
			foreach (string name in new[] { "actName", "card", "heroName" })
				Host.Make (name);
			// Host.Add returns the added component, which lets its changeAct be wired to the
			// button's onClick, so tapping "Play" starts the chosen act.
			Host.Make ("Play").GetComponent<Button> ().onClick.AddListener (Host.Add<actChange> ("Script").changeAct);
		});
		Night ("Hall1(18)", "lift", () => { Host.Add<Hall1> ("Script"); Host.Add<hall1Touch> ("lift"); });
		Night ("LadderIn1(16)", "", () => Host.Add<StartAct3> ("Script"));
		Night ("Podval(17)", "door lock lock1 lock2 Sounds/lock fon knock openLock slam", () => {
			Host.Add<Podval> ("Script");
			On<podvalTouch> ("door lock");
		});
		Night ("BasementHall(41)", "Paxton dead deadDemien demien doorClose fonBlack scare screamer shadow crowbar crucfix gasp gun words", () => {
			Host.Add<Basement> ("Script");
			On<basementTouch> ("demien dead");
		});
		Night ("BasementDoor(46)", "fonBlack openCard openDoorBack card window", () => {
			Host.Add<BasementDoor> ("Script");
			Host.Add<BasDoorTouch> ("card");
		});
		Night ("Final(48)", "crucifix demien demienScream faint fon fon2 paxLaugh paxtonDet paxtonDet2 paxtonDet3 woodsSpeach Main_Camera deathChoke paxtonScream revolver swingCrow swingCrus", () => {
			Host.Add<FinalRoom> ("Script");
			Host.Add<finalRoomTouch> ("paxtonDet");
		});
	}


	/// <summary>
	/// Reads the text of a numbered button; an empty string means the button shows no choice.
	/// </summary>
	protected static string Label (int button) { return Host.Text ("TextButton" + button); }

	/// <summary>
	/// The failure message names the object and the current scene, so a refused tap in a long
	/// walkthrough shows where it stopped.
	/// </summary>
	protected static void Tap (string name) { Assert.True (Host.Click (name), name + " in " + Scene); }

	/// <summary>A button that leads to another scene, and the half second until it is loaded.</summary>
	protected static void Go (string button)
	{
		Tap (button);
		Host.Run (0.6);
	}

	/// <summary>
	/// The same numbering as in act 6: each new item is numbered from the list size before the add.
	/// </summary>
	protected static void Give (params string[] items)
	{
		foreach (string item in items)
			inventory.invList.Add (new invBase (inventory.invList.Count + 1, item));
	}


	/// <summary>Takes an item in hand, taps a hotspot with it, and puts it back if it is still held.</summary>
	protected static void Use (string item, string on)
	{
		Select (item);
		Tap (on);
		// When the hotspot takes the item, it is no longer selected and nothing more is done. When
		// it refuses the item, the second Select puts the item back so the next step starts
		// empty-handed.
		if (inventory.invObjName == item)
			Select (item);
	}

	/// <summary>The camera's flash and its two seconds until it can flash again.</summary>
	protected static void Flash ()
	{
		Select ("ic_camera");
		Host.Run (2);
	}

	protected static bool Played (string name, string clip) { return Obj (name).GetComponent<Animation> ().played.Contains (clip); }
}

/// <summary>
/// The act 7 rooms beside the shared ones, then the whole act played through and single rooms
/// tested from set progress values.
/// </summary>
public class Act7Tests : NightTest
{
	public Act7Tests ()
	{
		Night ("Tualet(20)", "fon hole holeIn kabinka1 kabinka2 kabinka3 kabinka4/close4 mirror raka wakeUp openDoor scratch word", () => {
			Host.Add<Tualet> ("Script");
			On<kabinka> ("kabinka4 kabinka4/close4");
		});
		Night ("Lift1(21)", "liftJam fon oil openDoor liftBut pushButton liftOpen", () => {
			Host.Add<Lift1> ("Script");
			Host.Add<liftBut> ("liftBut");
		});
		Night ("LiftIn1(23)", "openDoor A1 A2 A3 B1 Dark DarkLift butLift close doorsClose doorsOpen eleArriv eleLoop eleStart eleStop fon headNoise plakat pushBut", () => {
			Host.Add<LiftIn1> ("Script");
			On<liftInTouch> ("B1 A2 butLift");
		});
		Night ("Amelin(54)", "amelin laugh power screamer", () => Host.Add<amelinTalk> ("Script"));
		Night ("Lift2(7)", "SvetBlackLift", () => Host.Add<LiftOut2> ("Script"));
		Night ("Hall2(4)", "atmosCharge openDoor door202", () => {
			Host.Add<hall2> ("Script");
			Host.Add<hall2Touch> ("door202");
		});
		Night ("LadderOut2(8)", "", () => Host.Add<LadderOut2> ("Script"));
		Night ("LadderIn2(9)", "", () => Host.Add<LadderIn2> ("Script"));
		// The safe's digit buttons are only 1, 2, 4, 5 and 9; the codes in the tests use only
		// those digits.
		Night ("202(2)", "bed key lock lock/1 lock/2 lock/4 lock/5 lock/9 openLock1 openLock2 openLock3 openLock4 openSafe plakat safe closeCollider passRight passWrong pushBut1 pushBut2 safeOpen", () => {
			Host.Add<but202> ("Script");
			On<but202Touch> ("lock closeCollider key");
			On<pushButLock> ("lock/1 lock/2 lock/4 lock/5 lock/9");
		});
		Night ("203(3)", "Main_Camera butilka fon key key2 nadpisi nadpisi2 nadpisi3 nadpisi4 okno pianoDrop plakat plateSlide platePlace screamer shuffle tarelka utka", () => {
			Host.Add<but203> ("Script");
			On<tarelka> ("tarelka key2");
		});
		Night ("Generator(42)", "cabel fixed fonBlack genLoop generator bolt cordSpaek genFail genGas genStart genStop", () => {
			Host.Add<Generator> ("Script");
			On<generatorTouch> ("generator cabel");
		});
		Night ("Kabinet(43)", "bater card drawing1 drawing2 drawing3 fonBlack picture", () => {
			Host.Add<Kabinet> ("Script");
			Host.Add<kabinetTouch> ("card");
		});
		Night ("Sklad(44)", "box closeBox fonBlack gas hand handScreamer polki1 rakovina safe window bodyText closeSafe doc headText left lock lockSafe open openBox openSafe right scare triangle turnSafe unlockSafe worm1 worm2 worm3 worm4", () => {
			Host.Add<Sklad> ("Script");
			// The safe sprite starts off, so it is drawn only once the scene script turns it on.
			Obj ("safe").GetComponent<SpriteRenderer> ().enabled = false;
			On<skladTouch> ("gas box openBox safe left right open closeSafe");
		});
		Night ("Janitor(45)", "fon fonBlack screamer toolbox wisper woman", () => {
			Host.Add<Janitor> ("Script");
			Host.Add<janitorTouch> ("toolbox");
		});
		Night ("BasementRevers(47)", "Main_Camera headNoise scream words", () => Host.Add<BasementRevers> ("Script"));
	}

	/// <summary>The gas/oil merge of the inventory by its result: ic_oilgas in place of the two.</summary>
	static void Merge ()
	{
		// Example: with oil at 1, camera at 2, gas at 3 and tools at 4, removal leaves camera and
		// tools. ic_oilgas is added as number 3, and the loop renumbers the list 1, 2, 3.
		inventory.invList.RemoveAll (i => i.invObjName == "ic_gas" || i.invObjName == "ic_oil");
		Give ("ic_oilgas");
		for (int i = 0; i < inventory.invList.Count; i++)
			inventory.invList [i].invObjNum = i + 1;
	}

	[Fact]
	public void Act7PlaysFromTheToiletToAct8 ()
	{
		// Both flags set before Play decide the starting inventory checked below: the woman's
		// photo and the camera.
		MainScript.ChooseAct = 7;
		Archive.takePhotoWoman = 1;
		but302.photoCamera = 1;
		Open ("ActChange");
		Tap ("Play");
		Assert.Equal (new[] { "ic_oil", "ic_key202", "ic_woman_photo", "ic_camera" }, Items);
		Assert.Equal (52, MainScript.GamePorgress);
		Assert.Equal ("toilet: text 1", Said);
		Tap ("close4");
		Assert.Equal ("toilet: text 2", Said);
		Go ("Button3");
		Assert.Equal ("hall1: text 1", Said);
		Go ("Button4");
		Tap ("liftBut");
		Go ("Button3");
		Tap ("butLift");
		Tap ("A2");
		Host.Run (9);
		Go ("Button2");
		Go ("Button1");
		Assert.Equal ("Hall2(4)", Scene);
		Use ("ic_key202", "door202");
		Assert.Equal (53, MainScript.GamePorgress);
		Go ("Button3");
		Tap ("lock");
		// Code 1929 on the safe; after 2.1 seconds progress is 54.
		foreach (string digit in new[] { "1", "9", "2", "9" })
			Tap ("lock/" + digit);
		Host.Run (2.1);
		Assert.Equal (54, MainScript.GamePorgress);
		Assert.Equal ("stoikaIn: text 4", Said);
		Tap ("key");
		Obj ("key").GetComponent<SpriteRenderer> ().sortingOrder = 30; // as the showKey clip leaves it
		Tap ("key");
		Assert.Equal ("202: text 2", Said);
		Go ("Button4");
		Go ("Button5");
		Use ("ic_woman_photo", "tarelka");
		Assert.Equal ("203: text 15", Said);
		Go ("Button4");
		Go ("Button5");
		Assert.Equal ("203: text 3", Said);
		Tap ("key2");
		Host.Run (1);
		Tap ("key2");
		// The key202 and the photo are used up, and both basement keys have been added.
		Assert.Equal (new[] { "ic_oil", "ic_camera", "ic_keyBasement2", "ic_keyBasement1" }, Items);
		foreach (string button in new[] { "Button4", "Button2", "Button5", "Button5", "Button1" })
			Go (button);
		Assert.Equal ("Podval(17)", Scene);
		Use ("ic_keyBasement1", "lock");
		Use ("ic_keyBasement2", "lock");
		Go ("Button3");
		Assert.Equal ("hall0: text 2", Said);
		for (int i = 0; i < 4; i++)
			Flash ();
		Assert.Equal ("hall0: text 9", Said);
		// Label 5 is empty while buttons 1, 3, 4 and 6 carry the basement room names.
		Assert.Equal (new[] { "B01", "B02", "B03", "", "B04" }, new[] { 1, 3, 4, 5, 6 }.Select (Label));
		Go ("Button1");
		Assert.Equal (55, MainScript.GamePorgress);
		Go ("Button2");
		Go ("Button4");
		Flash ();
		Tap ("gas");
		Host.Run (1);
		Tap ("gas");
		Go ("Button4");
		Go ("Button6");
		Flash ();
		Tap ("toolbox");
		Assert.Equal ("janitor: text 6", Said);
		Go ("Button4");
		// Merge stands in for the inventory's gas and oil combine, which gives the same result:
		// ic_oilgas in place of the two.
		Merge ();
		Go ("Button1");
		Flash ();
		Use ("ic_oilgas", "generator");
		Assert.Equal (56, MainScript.GamePorgress);
		Tap ("generator");
		Assert.Equal ("generator: text 17", Said);
		// The seven seconds let the generator finish its failed start before the cable is fixed
		// with the tools.
		Host.Run (7);
		Use ("ic_tools", "cabel");
		Tap ("generator");
		Assert.Equal (57, MainScript.GamePorgress);
		Go ("Button2");
		Assert.Equal ("hall0: text 1", Said);
		Go ("Button3");
		Tap ("card");
		Host.Run (1);
		Tap ("card");
		Go ("Button2");
		Go ("Button5");
		Use ("ic_cardkey", "card");
		Assert.Equal (58, MainScript.GamePorgress);
		Host.Run (4);
		Assert.Equal ("hall0: text 24", Said);
		Go ("Button4");
		Host.Run (5);
		// Tap, not Go, because this last step ends the act: ActChange comes only after about five
		// seconds, with progress 59 and just the camera left.
		Tap ("Button4");
		Host.Run (5.1);
		Assert.Equal ("ActChange", Scene);
		Assert.Equal ("Act.8 act8: name", Host.Text ("actName"));
		Assert.Equal (59, MainScript.GamePorgress);
		Assert.Equal (new[] { "ic_camera" }, Items);
		NoErrors ();
	}

	[Theory]
	[InlineData ("ic_keyBasement1", "ic_keyBasement2")]
	[InlineData ("ic_keyBasement2", "ic_keyBasement1")]
	public void EitherBasementKeyOpensOnePadlockAndBothOpenTheDoor (string first, string second)
	{
		// Either key order opens one padlock first and both padlocks second; lockPodval counts the
		// first, and both keys are used up.
		MainScript.GamePorgress = 54;
		Give (first, second);
		Open ("Podval(17)");
		Assert.Equal ("ladder0: text 1", Said);
		Use (first, "lock");
		Assert.Equal (1, Podval.lockPodval);
		Assert.Equal ("ladder0: text 9", Said);
		Assert.True (Played ("lock1", "hideLock"));
		Use (second, "lock");
		Assert.Equal ("ladder0: text 3", Said);
		Assert.True (Played ("lock2", "hideLock"));
		Assert.Empty (Items);
		Go ("Button3");
		Assert.Equal ("BasementHall(41)", Scene);
		Assert.Equal (1, Podval.knockPodval);
		NoErrors ();
	}

	[Fact]
	public void TheSafeCloseUpClosesBeforeAnyDigitAndAWrongCodeStartsAgain ()
	{
		// Closing the close-up turns the blur off, hides the lock and turns the safe's collider
		// back on.
		MainScript.GamePorgress = 53;
		Open ("202(2)");
		Tap ("lock");
		Tap ("closeCollider");
		Assert.True (Played ("blur", "blurOff"));
		Assert.True (Played ("lock", "hideLock"));
		Assert.True (Obj ("safe").GetComponent<PolygonCollider2D> ().enabled);
		Tap ("lock");
		// The wrong code 1945 clears codeTumba after 2.1 seconds and leaves progress at 53. A
		// single digit followed by closing the lock also clears the entry.
		foreach (string digit in new[] { "1", "9", "4", "5" })
			Tap ("lock/" + digit);
		Host.Run (2.1);
		Assert.Equal (string.Empty, StoikaIn2.codeTumba);
		Assert.Equal (53, MainScript.GamePorgress);
		Tap ("lock/1");
		Assert.True (Obj ("openLock1").GetComponent<SpriteRenderer> ().enabled);
		Tap ("closeCollider");
		Assert.False (Obj ("openLock1").GetComponent<SpriteRenderer> ().enabled);
		Assert.Equal (string.Empty, StoikaIn2.codeTumba);
		NoErrors ();
	}

	[Fact]
	public void TheGeneratorStartsWithTheCableMendedFirstAndTurnsDownOilOrGasAlone ()
	{
		// Oil or gas alone is turned down, and so is the toolbox on the generator. The cable must
		// be fixed before the generator will run.
		MainScript.GamePorgress = 54;
		Give ("ic_oil", "ic_gas", "ic_tools", "ic_oilgas");
		Open ("Generator(42)");
		Assert.Equal ("generator: text 1", Said);
		Use ("ic_oil", "generator");
		Assert.Equal ("generator: text 8", Said);
		Use ("ic_gas", "generator");
		Assert.Equal ("generator: text 9", Said);
		Use ("ic_tools", "generator");
		Assert.StartsWith ("move: wrong", Said);
		Tap ("cabel");
		Assert.Equal ("generator: text 11", Said);
		Use ("ic_tools", "cabel");
		Assert.Equal ("generator: text 14", Said);
		Tap ("generator");
		Assert.Equal ("generator: text 15", Said);
		Host.Run (3);
		Assert.Equal ("generator: text 16", Said);
		Tap ("generator");
		Assert.Equal ("generator: text 4", Said);
		Use ("ic_oilgas", "generator");
		Assert.Equal ("generator: text 10", Said);
		Tap ("generator");
		Assert.Equal (57, MainScript.GamePorgress);
		Assert.Equal ("generator: text 5", Said);
		// Only the tools and ic_oilgas are used up, so the separate oil and gas stay in the
		// inventory.
		Assert.Equal (new[] { "ic_oil", "ic_gas" }, Items);
		NoErrors ();
	}

	[Fact]
	public void TheCardIsTurnedDownBeforeTheLights ()
	{
		// At progress 56 the card reader refuses the card. The card is kept, progress stays, and
		// button 3 shows no "Enter".
		MainScript.GamePorgress = 56;
		Give ("ic_cardkey");
		Open ("BasementDoor(46)");
		Use ("ic_cardkey", "card");
		Assert.Equal ("hall0: text 22", Said);
		Assert.Equal (56, MainScript.GamePorgress);
		Assert.Equal ("", Label (3));
		Assert.Equal (new[] { "ic_cardkey" }, Items);
		NoErrors ();
	}

	[Fact]
	public void EnteringAt58GoesThroughTheWoodsToAct8 ()
	{
		// At 58 the door shows Enter. Going in sets PlayerPrefs "demienRun" to 1, and about 45
		// seconds later ActChange starts act 8 at progress 59.
		MainScript.GamePorgress = 58;
		Open ("BasementDoor(46)");
		Assert.Equal ("Enter", Label (3));
		Go ("Button3");
		Assert.Equal ("Final(48)", Scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("demienRun"));
		Host.Run (39);
		Assert.Equal ("final: text 2", Said);
		Host.Run (6.1);
		Assert.Equal ("ActChange", Scene);
		Assert.Equal (8, MainScript.ChooseAct);
		Assert.Equal (59, MainScript.GamePorgress);
		NoErrors ();
	}

	[Fact]
	public void GasOnB1TakesTheLiftToAmelinAndBack ()
	{
		// stageNum 1 without progress set. B1 alone is refused, and gas on B1 unlocks it, so the
		// lift can go to the Amelin scene.
		LiftIn1.stageNum = 1;
		Give ("ic_gas");
		Open ("LiftIn1(23)");
		Tap ("B1");
		Assert.Equal ("liftIn: text 2", Said);
		Use ("ic_gas", "B1");
		Assert.Equal ("liftIn: text 4", Said);
		Tap ("B1");
		Host.Run (9);
		Go ("Button2");
		Assert.Equal ("Amelin(54)", Scene);
		// The talk is driven by sending the script's steps by name.
		Host.Send ("Script", "startTalk");
		Assert.Equal ("amelin: text 1", Said);
		Skip ();
		Assert.Equal ("amelin: text 2", Said);
		Skip ();
		Assert.True (Played ("Script", "showVasya"));
		// After the return, button 2 in the lift shows no label and gasButton is 2.
		Host.Send ("Script", "screamerSound");
		Host.Send ("Script", "returnGame");
		Host.Run (0.6);
		Assert.Equal ("LiftIn1(23)", Scene);
		Assert.Equal ("", Label (2));
		Assert.Equal (2, LiftIn1.gasButton);
		NoErrors ();
	}

	[Fact]
	public void TheStoreroomDialOpensTheSafeAndTheOpenBoxKills ()
	{
		MainScript.GamePorgress = 57;
		Open ("Sklad(44)");
		Tap ("safe");
		foreach (string turn in new[] { "right", "left", "left", "right", "right", "right", "left" })
			Tap (turn);
		Tap ("open");
		Assert.Equal ("sklad: text 10", Host.Text ("headText"));
		Tap ("closeSafe");
		Assert.Equal ("sklad: text 1", Said);
		Tap ("box");
		Assert.Equal ("sklad: text 3", Said);
		Tap ("openBox");
		Assert.Equal ("sklad: text 9", Said);
		Host.Run (11);
		Assert.True (Played ("DeadScane", "deadOn"));
		NoErrors ();
	}

	[Fact]
	public void TheJanitorsRoomKillsAtTheSecondFlash ()
	{
		MainScript.GamePorgress = 55;
		Give ("ic_camera");
		Open ("Janitor(45)");
		Flash ();
		Assert.Equal ("janitor: text 4", Said);
		Flash ();
		Assert.Null (Obj ("woman"));
		Assert.True (Played ("DeadScane", "deadOn"));
		NoErrors ();
	}
}
