// Act 8: the way back and the endings (progress 59 to the titles), in one play and room by room.
using UnityEngine;
using Xunit;

public class Act8Tests : NightTest
{
	/// <summary>
	/// Each room of act 8 is registered with its scene name, a space-separated list of the object
	/// names its scripts look up, and a builder that adds the room's script components. The Titles
	/// scene is registered directly on the host with its titles object and the titlesChange script.
	/// </summary>
	public Act8Tests ()
	{
		Night ("RoadFinal(49)", "leftHand recorder dean carStop", () => Host.Add<RoadFinal> ("Script"));
		Night ("HospitalOut(50)", "tree", () => {
			Host.Add<HospitalOut> ("Script");
			Host.Add<hospitalOutTouch> ("tree");
		});
		// The touch handler goes on trunk, tryapka and crowbar, which are the three objects the
		// play taps in this room.
		Night ("CarBack(15)", "light light2 RainPrefab2D face scane health shina trunk crowbar tryapka brokenLight scare openTrunk", () => {
			Host.Add<butCarBack> ("Script");
			On<butCarBackTouch> ("trunk tryapka crowbar");
		});
		Night ("HospitalLeft(51)", "wire box closeBox openBox scream hand handScreamer worm1 worm2 worm3 worm4", () => {
			Host.Add<HospitalLeft> ("Script");
			On<hospitalLeftTouch> ("box closeBox openBox wire");
		});
		Night ("HospitalIn(52)", "wood1 wood2 lock door window1 window2 plank1 plank2 shot crosslock", () => {
			Host.Add<HospitalIn> ("Script");
			On<hospitalInTouch> ("wood1 wood2 door");
			// The lock game is a prefab with named children. Only the pick carries game201, and
			// its trigger hits on pin1 to pin3 drive the lock-pick test below.
			GameObject game = Host.Prefab ("lockGame");
			foreach (string part in "backGame pin1 pin2 pin3 lockpick1 lockpick2 lockpick3".Split (' '))
				Host.Make (game, part);
			Host.Make (game, "pick").AddComponent<game201> ();
			// The lock gets its own hospitalInTouch holding both prefabs, so an item used on it
			// can bring up the game and its push button, which is tapped as pushGame(Clone).
			hospitalInTouch lockTouch = Host.Add<hospitalInTouch> ("lock");
			lockTouch.GamePref = game;
			lockTouch.ButPref = Host.Prefab ("pushGame");
		});
		Night ("Exit(22)", "divan telek tumba oknoRight oknoLeft door", () => {
			Host.Add<Exit> ("Script");
			Host.Add<exitTouch> ("divan");
		});
		Night ("TheEnd(53)", "leftHand recorder dean", () => Host.Add<TheEnd> ("Script"));
		Host.Register ("Titles", () => {
			Host.Make ("titles");
			Host.Add<titlesChange> ("Script");
		});
	}

	[Fact]
	public void Act8PlaysFromTheRoadToTheTitles ()
	{
		// Act 8 starts through the act card. crossTake at 3 puts ic_cru in hand. demienRun at 1 is
		// the only choice that lets the basement reach progress 69, which is what opens the way to
		// Final(48).
		MainScript.ChooseAct = 8;
		Altar.crossTake = 3;
		BasementDoor.demienRun = 1;
		Open ("ActChange");
		Tap ("Play");
		Assert.Equal ("RoadFinal(49)", Scene);
		// Without podmoga the recorder's lines run from text 2 to text 8. With podmoga they run
		// from text 1 to text 5.
		Host.Run (7);
		Assert.Equal ("detective4: text 2", Said);
		Skip ();
		Skip ();
		Skip ();
		Assert.Equal ("detective4: text 8", Said);
		Skip ();
		Host.Run (4.1);
		Assert.Equal ("HospitalOut(50)", Scene);
		// HospitalOut is reached with only the cross and the revolver; the crowbar has to be
		// earned in the car's trunk.
		Assert.Equal (new[] { "ic_cru", "ic_revolver" }, Items);
		Go ("Button1");
		Tap ("trunk");
		Assert.Equal ("detective1: text 40", Said);
		Tap ("tryapka");
		Tap ("tryapka");
		// The second tap on tryapka brings progress to 62. The crowbar needs a second tap, a
		// second later, to reach 63 and go into the inventory.
		Assert.Equal (62, MainScript.GamePorgress);
		Tap ("crowbar");
		Host.Run (1);
		Tap ("crowbar");
		Assert.Equal (63, MainScript.GamePorgress);
		Go ("Button3");
		Assert.Equal (new[] { "ic_cru", "ic_revolver", "ic_crowbar" }, Items);
		Go ("Button4");
		Assert.Equal ("detective4: text 24", Said);
		Use ("ic_crowbar", "wood1");
		Use ("ic_crowbar", "wood2");
		// The planks come off with the crowbar, and the revolver opens the lock, taking progress
		// to 67. The crowbar alone cannot do this.
		Use ("ic_revolver", "lock");
		Assert.Equal (67, MainScript.GamePorgress);
		Assert.Equal ("detective4: text 32", Said);
		Go ("Button4");
		Assert.Equal ("exit: text 1", Said);
		Tap ("divan");
		Assert.Equal ("exit: text 4", Said);
		Go ("Button2");
		Assert.Equal ("hall1: text 2", Said);
		// Tapping Button1 in the hall moves progress to 68. The basement later moves it to 69
		// because demienRun was set above.
		Tap ("Button1");
		Assert.Equal ("hall1: text 10", Said);
		Assert.Equal (68, MainScript.GamePorgress);
		Go ("Button1");
		Go ("Button1");
		Assert.Equal ("ladder0: text 4", Said);
		Go ("Button3");
		Assert.Equal ("hall0: text 4", Said);
		Assert.Equal (69, MainScript.GamePorgress);
		Go ("Button5");
		Go ("Button3");
		Assert.Equal ("Final(48)", Scene);
		// The cross on paxtonDet gives text 6 and leads on to TheEnd. A crowbar or revolver on him
		// ends in death instead.
		Use ("ic_cru", "paxtonDet");
		Assert.Equal ("final: text 6", Said);
		Host.Run (14.1);
		Assert.Equal ("TheEnd(53)", Scene);
		Host.Run (7);
		Assert.Equal ("detective4: text 10", Said);
		Skip ();
		Skip ();
		Skip ();
		Assert.Equal ("detective4: text 15", Said);
		Skip ();
		Host.Run (4.1);
		Assert.Equal ("Titles", Scene);
		// The titles open on page 1. Each changeTitle message shows the next page, from 2 to 5.
		// The message after page 5 returns to the Main scene.
		for (int page = 2; page <= 5; page++) {
			Host.Send ("Script", "changeTitle");
			Assert.Equal ("titles: text " + page, Host.Text ("titles"));
		}
		Host.Send ("Script", "changeTitle");
		Assert.Equal ("Main", Scene);
		NoErrors ();
	}

	[Fact]
	public void HavingCalledForHelpTheRecorderPlaysTheOtherLines ()
	{
		// Having called for help switches the recorder to the other set of lines, text 1 to text
		// 5, and the road still leads on to HospitalOut.
		RoadFinal.podmoga = 1;
		Open ("RoadFinal(49)");
		Host.Run (7);
		Assert.Equal ("detective4: text 1", Said);
		Skip ();
		Skip ();
		Skip ();
		Assert.Equal ("detective4: text 5", Said);
		Skip ();
		Host.Run (4.1);
		Assert.Equal ("HospitalOut(50)", Scene);
		NoErrors ();
	}

	[Fact]
	public void TheBoxBesideTheHospitalScreamsOnceGivesTheWireAndItsHandKills ()
	{
		MainScript.GamePorgress = 63;
		Open ("HospitalLeft(51)");
		Tap ("box");
		// The first tap on the box shows text 21. After five seconds the scream has been heard
		// (hearScream is 1) and text 20 follows.
		Assert.Equal ("detective4: text 21", Said);
		Host.Run (5);
		Assert.Equal (1, HospitalLeft.hearScream);
		Assert.Equal ("detective4: text 20", Said);
		Tap ("closeBox");
		Assert.Equal ("detective4: text 19", Said);
		Tap ("wire");
		Obj ("wire").GetComponent<BoxCollider2D> ().enabled = true; // as the wire's close-up clip leaves it
		Tap ("wire");
		// The second tap on the wire puts ic_wire2 in the inventory.
		Assert.Equal (new[] { "ic_wire2" }, Items);
		Tap ("box");
		// After the scream, tapping the box and then openBox shows text 23, and the hand kills the
		// detective about eight seconds later.
		Tap ("openBox");
		Assert.Equal ("detective4: text 23", Said);
		Host.Run (8.1);
		Assert.True (Played ("DeadScane", "deadOn"));
		NoErrors ();
	}

	[Theory]
	[InlineData ("wood1", "wood2", 64)]
	[InlineData ("wood2", "wood1", 65)]
	public void EitherPlankComesOffFirstAndTheCrowbarCannotOpenTheLock (string first, string second, int progress)
	{
		MainScript.GamePorgress = 63;
		Give ("ic_crowbar");
		Open ("HospitalIn(52)");
		Use ("ic_crowbar", first);
		// Progress depends on which plank comes off first: wood1 gives 64 and wood2 gives 65. Both
		// planks give 66, and the removed plank object is destroyed.
		Assert.Equal (progress, MainScript.GamePorgress);
		Assert.Null (Obj (first));
		Use ("ic_crowbar", second);
		Assert.Equal (66, MainScript.GamePorgress);
		// The crowbar on the lock only shows text 33 and leaves progress at 66.
		Use ("ic_crowbar", "lock");
		Assert.Equal ("detective4: text 33", Said);
		Assert.Equal (66, MainScript.GamePorgress);
		NoErrors ();
	}

	[Fact]
	public void TheWiresLockPickGameOpensTheLock ()
	{
		MainScript.GamePorgress = 66;
		Give ("ic_wire2");
		Open ("HospitalIn(52)");
		Use ("ic_wire2", "lock");
		Tap ("pushGame(Clone)");
		foreach (string pin in new[] { "pin1", "pin2", "pin3" }) // the pick hits each pin, as the physics would report
			Obj ("pick").BroadcastMessage ("OnTriggerEnter2D", Obj (pin).GetComponent<Collider2D> ());
		// A little over a second after the third pin, progress is 67 and text 27 shows. Button 4
		// reads Enter, the wire is used up and the pick is destroyed.
		Host.Run (1.1);
		Assert.Equal (67, MainScript.GamePorgress);
		Assert.Equal ("detective4: text 27", Said);
		Assert.Equal ("Enter", Label (4));
		Assert.Empty (Items);
		Assert.Null (Obj ("pick"));
		NoErrors ();
	}

	[Theory]
	[InlineData (67)]
	[InlineData (68)]
	public void FromProgress67TheEntranceStaysOpen (int progress)
	{
		MainScript.GamePorgress = progress;
		Open ("HospitalIn(52)");
		// From progress 67 the lock is already gone and text 26 shows on entry.
		Assert.Null (Obj ("lock"));
		Assert.Equal ("detective4: text 26", Said);
		Go ("Button4");
		Assert.Equal ("Exit(22)", Scene);
		NoErrors ();
	}

	[Theory]
	[InlineData (0, 0, 0, "hall0: text 3", 68, "")]
	[InlineData (0, 0, 1, "hall0: text 4", 69, "B05")]
	[InlineData (1, 0, 0, "hall0: text 5", 68, "B05")]
	[InlineData (0, 1, 0, "hall0: text 5", 68, "B05")]
	public void TheBasementAt68FollowsTheChoicesMade (int wantSleep, int podmoga, int demienRun, string text, int progress, string door)
	{
		// With none of the three choices, the basement stays at 68, shows text 3 and has no door
		// label. demienRun alone moves to 69 with text 4. wantSleep or podmoga shows text 5 and
		// door B05 but stays at 68.
		Road.wantSleep = wantSleep;
		RoadFinal.podmoga = podmoga;
		BasementDoor.demienRun = demienRun;
		Basement.showBasement = 5;
		MainScript.GamePorgress = 68;
		Open ("BasementHall(41)");
		Assert.Equal (text, Said);
		Assert.Equal (progress, MainScript.GamePorgress);
		Assert.Equal (door, Label (5));
		NoErrors ();
	}

	[Fact]
	public void WithNoChoiceMadeTheBodyInTheBasementEndsInTheTitles ()
	{
		MainScript.GamePorgress = 68;
		Open ("BasementHall(41)");
		// With no choice made, tapping the body shows text 15, and about 14.6 seconds later the
		// titles open on their first page.
		Tap ("dead");
		Assert.Equal ("hall0: text 15", Said);
		Host.Run (14.6);
		Assert.Equal ("Titles", Scene);
		Assert.Equal ("titles: text 1", Host.Text ("titles"));
		NoErrors ();
	}

	[Theory]
	[InlineData ("ic_crowbar", "final: text 4")]
	[InlineData ("ic_revolver", "final: text 5")]
	public void ACrowbarOrARevolverOnPaxtonEndsInAFaintAndDeath (string weapon, string text)
	{
		MainScript.GamePorgress = 69;
		Give (weapon);
		Open ("Final(48)");
		Use (weapon, "paxtonDet");
		// The crowbar shows text 4 and the revolver text 5. Either one leads to text 7 after four
		// seconds and to the death screen eight seconds later.
		Assert.Equal (text, Said);
		Host.Run (4);
		Assert.Equal ("final: text 7", Said);
		Host.Run (8);
		Assert.True (Played ("DeadScane", "deadOn"));
		NoErrors ();
	}

	[Fact]
	public void HavingSleptTheFinalRoomGoesOnToTheFirstEnding ()
	{
		Road.wantSleep = 1;
		MainScript.GamePorgress = 69;
		Open ("Final(48)");
		// Having slept, the final room opens on text 1 with no paxtonDet to use items on. It moves
		// by itself to TheEnd, where the recorder runs from text 9 to text 12.
		Assert.Equal ("final: text 1", Said);
		Assert.Null (Obj ("paxtonDet"));
		Host.Run (12.1);
		Assert.Equal ("TheEnd(53)", Scene);
		Host.Run (7);
		Assert.Equal ("detective4: text 9", Said);
		Skip ();
		Skip ();
		Assert.Equal ("detective4: text 12", Said);
		Skip ();
		Host.Run (4.1);
		Assert.Equal ("Titles", Scene);
		NoErrors ();
	}
}
