// Act 6, the chapel (progress 36 to 51): the road, the chapel outside, the window, inside, the altar,
// the kitchen, the barracks, the closet, and the car's trunk that gives the crowbar in this act.
using System.Linq;
using UnityEngine;
using Xunit;

public class Act6Tests : GameTest
{
	/// <summary>
	/// Each Room call gives a scene name, the objects it needs, and an action that attaches the
	/// scene script and the hotspot scripts. The action also switches off colliders and sprites the
	/// same way the scene does before its script runs.
	/// </summary>
	public Act6Tests ()
	{
		// The radio hotspot starts with its colliders off; the road test relies on this when it
		// checks that a tap on "magnitola" is refused during the opening talk.
		Room ("Road(33)", new[] { "leftHand", "leftHand2", "recorder", "dean", "magnitola", "tune", "fonBlack", "road", "polosa", "drift1",
			"carCrash", "carStop", "DeadScane", "Continue", "Exit" }, () => {
			Host.Add<Road> ("Script");
			Host.Add<magnitola> ("magnitola");
			NoCollider ("magnitola");
		});
		Room ("ChapelOut(34)", new[] { "wood1", "wood2", "doorFomka" }, () => {
			Host.Add<Chapel> ("Script");
			Touch<chapelTouch> ("tower", "windowClose", "windowOpen", "mountain", "smog", "door");
		});
		Room ("Window(35)", new[] { "fon", "act6_screamer", "voronaScream", "plank1", "plank2" }, () => {
			Host.Add<ChapelWindow> ("Script");
			Touch<windowTouch> ("window", "wood1", "wood2");
			NoCollider ("window");
		});
		Room ("ChapelIn(36)", new[] { "fonBlack", "fon", "screamer", "screamer2", "womanTalk", "womanInvis", "lightOnOff" }, () => {
			Host.Add<ChapelIn> ("Script");
			Host.Add<rainLoop> ("rain");
			string[] spots = { "window1", "window2", "altar", "tumba", "leftDoor", "rightDoor", "act6_screamer1", "act6_screamer2", "chairs1", "chairs2" };
			Touch<chapelInTouch> (spots);
			NoCollider (spots);
		});
		Room ("Altar(37)", new[] { "fonBlack", "crusFall", "pushBut", "stone1", "stone2", "blur", "lightOnOff" }, () => {
			Host.Add<Altar> ("Script");
			Host.Add<rainLoop> ("rain");
			Touch<altarTouch> ("fon/jesus", "fon/hands", "fon/angel1", "fon/angel2", "fon/cruss");
			Host.Add<crusfixMove> ("fon2/crusfix");
			Host.Add<checkCode> ("fon2/checkCode");
			NoCollider ("jesus", "hands", "angel1", "angel2");
			// The fallen cross stays invisible and untappable until the altar code drops it; the
			// altar test checks that its SpriteRenderer is on only after that.
			Hidden ("cruss");
		});
		Room ("Kitchen(38)", new[] { "fonBlack", "fon", "screamer", "potKey", "potBug1", "potBug2", "potBug3", "potBug4", "blur" }, () => {
			Host.Add<KitchenChapel> ("Script");
			Host.Add<rainLoop> ("rain");
			string[] spots = { "pot", "potCap", "povareshka", "key", "tumba", "skalka", "mycop" };
			Touch<KitchenChappelTouch> (spots);
			NoCollider (spots);
		});
		Room ("Barak(39)", new[] { "fonBlack", "fon", "showList", "openDoor", "closeDoor", "blur" }, () => {
			Host.Add<Barak> ("Script");
			Host.Add<rainLoop> ("rain");
			string[] spots = { "cruss", "door", "wall", "bed", "pillow1", "pillow2", "diary1", "diary2" };
			Touch<barakTouch> (spots);
			NoCollider (spots);
		});
		Room ("Chulan(40)", new[] { "fonBlack", "fon", "lock", "fileTextLeft", "fileTextRight", "paperflip", "openLock", "pushBut", "goAway",
			"screamer", "scream", "blur", "DeadScane", "Continue", "Exit" }, () => {
			Host.Add<Chulan> ("Script");
			Host.Add<rainLoop> ("rain");
			string[] spots = { "photo1", "photo2", "newspaper", "empty1", "empty2", "empty3", "empty4", "empty5", "empty6", "case" };
			Touch<chulanTouch> (spots);
			// The four lock wheels "1" to "4" and "closeLock" share one touch script and start
			// untappable, so they can be used only once the case close-up is showing.
			Touch<caseTouch> ("closeLock", "1", "2", "3", "4");
			Touch<caseFileTouch> ("fileOpen", "pic1", "pic2");
			NoCollider (spots);
			NoCollider ("closeLock", "1", "2", "3", "4");
		});
		Room ("ActChange", new[] { "actName", "card", "heroName" }, () => Host.Add<actChange> ("Script"));
		Room ("CarBack(15)", new[] { "RainPrefab2D", "scane", "face", "brokenLight", "openTrunk", "scare", "blur" }, () => {
			Host.Add<butCarBack> ("Script");
			Touch<butCarBackTouch> ("health", "shina", "light", "light2", "trunk", "crowbar", "tryapka");
			NoCollider ("health", "shina");
			// Everything in the trunk starts hidden and untappable, so the test has to open the
			// trunk first.
			Hidden ("light", "light2", "crowbar", "tryapka");
		});
	}

	/// <summary>
	/// Adds a fresh T component to each object path, so one hotspot script can serve every spot of
	/// a scene.
	/// </summary>
	static void Touch<T> (params string[] paths) where T : MonoBehaviour, new()
	{
		foreach (string path in paths)
			Host.Add<T> (path);
	}

	/// <summary>Hotspots that the scene keeps untappable until its script turns them on (in the dark, or hidden).</summary>
	static void NoCollider (params string[] names)
	{
		// GetComponents returns every Collider2D on the object, so an object with several
		// colliders is fully switched off.
		foreach (string name in names)
			foreach (Collider2D c in Obj (name).GetComponents<Collider2D> ())
				c.enabled = false;
	}

	static void Hidden (params string[] names)
	{
		// Colliders go off first, so a hidden object can't be tapped before its sprite is turned
		// back on.
		NoCollider (names);
		foreach (string name in names)
			Obj (name).GetComponent<SpriteRenderer> ().enabled = false;
	}

	static void Give (params string[] items)
	{
		// Numbers come from the list size before the add, so they count on from the current items:
		// on an empty list, Give("a", "b") numbers a as 1 and b as 2.
		foreach (string item in items)
			inventory.invList.Add (new invBase (inventory.invList.Count + 1, item));
	}

	static void Tap (string name, int times = 1)
	{
		// Each tap is a separate click, so a wheel or a rag tapped twice gets two separate
		// responses.
		for (int i = 0; i < times; i++)
			Host.Click (name);
	}

	/// <summary>Opens a paper or picture, waits out its animation, puts it back.</summary>
	static void Read (string name)
	{
		// The 1.1 second waits let the open and close animations finish, since a tap during an
		// animation may be refused.
		Host.Click (name);
		Host.Run (1.1);
		Host.Click (name);
		Host.Run (1.1);
	}

	static void Skip (int times)
	{
		// Each pass waits 5.1 seconds for the current line to finish, then taps the text panel to
		// move to the next line.
		for (int i = 0; i < times; i++) {
			Host.Run (5.1);
			Host.Click ("TextPanel");
		}
	}



	/// <summary>
	/// The Animation component records the clips it has played, so this checks whether a clip ran
	/// at any point, not whether it is running now.
	/// </summary>
	static bool Played (string name, string clip) { return Obj (name).GetComponent<Animation> ().played.Contains (clip); }

	/// <summary>
	/// Reads the station number from the tune clip's name: the first four characters are skipped
	/// and the rest is parsed as an int.
	/// </summary>
	static int Station { get { return int.Parse (Sound ("tune").clip.name.Substring (4)); } }

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void RoadRecorderThenTheRadioStation5WakesTheDriverAnyOtherCrashes (bool tuneTo5)
	{
		// Progress 36 with the default wantSleep gives the first drive: the recorder talk, then
		// control of the radio once the hand puts the recorder away and the text panel goes off.
		MainScript.GamePorgress = 36;
		Open ("Road(33)");
		Host.Run (7.1);
		Assert.Equal ("detective3: text 1", Said);
		Assert.Equal ("dean_eng10", Sound ("dean").clip.name);
		Skip (4);
		Assert.Equal ("detective3: text 6", Said);
		Assert.False (Host.Click ("magnitola"));
		Skip (1);
		Host.Run (2.1);
		Assert.True (Played ("leftHand", "hideRecorder"));
		Assert.False (Obj ("TextPanel").GetComponent<UnityEngine.UI.Image> ().enabled);

		// With tuneTo5, the radio is tapped until station 5 comes up. Otherwise it is tapped once,
		// and again if that tap landed on 5, so it ends on some other station.
		if (tuneTo5) {
			while (Station != 5)
				Host.Click ("magnitola");
		} else {
			Host.Click ("magnitola");
			if (Station == 5)
				Host.Click ("magnitola");
		}
		// 25 seconds is enough for either ending to play out: the drive on to the chapel, or the
		// crash and the death screen.
		Host.Run (25);

		if (tuneTo5) {
			Assert.Equal ("ChapelOut(34)", Scene);
			Assert.DoesNotContain ("Analytics act6CarCrash", Host.Log);
		} else {
			Assert.Equal ("Road(33)", Scene);
			Assert.True (Played ("road", "deadCar"));
			Assert.Contains ("Analytics act6CarCrash", Host.Log);
			Assert.True (Played ("DeadScane", "deadOn"));
		}
		NoErrors ();
	}

	[Fact]
	public void Act6StartedAgainInTheSameRunHasTheWomanBack ()
	{
		// A womanScreamer of 2 left over from an earlier play must be cleared to 0 when act 6 is
		// started again from the act card, and progress must be reset to 36.
		ChapelIn.womanScreamer = 2;
		MainScript.ChooseAct = 6;
		Open ("ActChange");
		Host.Send ("Script", "changeAct");
		Assert.Equal ("Road(33)", Scene);
		Assert.Equal (36, MainScript.GamePorgress);
		Assert.Equal (0, ChapelIn.womanScreamer);
		NoErrors ();
	}

	[Fact]
	public void RoadSecondRunDrivesOnToTheChapel ()
	{
		Road.wantSleep = 1;
		MainScript.GamePorgress = 36;
		Open ("Road(33)");
		Host.Run (7.1);
		Assert.Equal ("detective3: text 2", Said);
		Skip (3);
		Assert.Equal ("detective3: text 9", Said);
		Skip (1);
		Assert.False (Sound ("dean").isPlaying);
		// Together with the next step, this pins the scene change to between 13.9 and 14.1 seconds
		// after the last skip.
		Host.Run (13.9);
		Assert.Equal ("Road(33)", Scene);
		Host.Run (0.2);
		Assert.Equal ("ChapelOut(34)", Scene);
		NoErrors ();
	}

	[Fact]
	public void ChapelOutFlashlightTrunkCrowbarPlanksAndWindow ()
	{
		// Progress climbs by one at each trunk step: 37 when the trunk opens, 38 after two taps on
		// the rag, 39 and then 40 after two taps on the crowbar, with 1.1 seconds between them.
		MainScript.GamePorgress = 36;
		Open ("ChapelOut(34)");
		Assert.Equal (new[] { "ic_flashlight" }, Items);
		Assert.Equal ("detective3: text 10", Said);
		Assert.Equal ("act6", Sound ("FonSound").clip.name);
		Select ("ic_flashlight");
		Assert.Equal ("detective3: text 72", Said);
		Host.Click ("door");
		Assert.Equal ("detective3: text 20", Said);

		// Button1 at the door leads to the back of the car, and Button3 there leads back to the
		// chapel.
		Host.Click ("Button1");
		Host.Run (1);
		Assert.Equal ("CarBack(15)", Scene);
		Host.Click ("trunk");
		Assert.Equal (37, MainScript.GamePorgress);
		Tap ("tryapka", 2);
		Assert.Equal (38, MainScript.GamePorgress);
		Host.Click ("crowbar");
		Assert.Equal (39, MainScript.GamePorgress);
		Host.Run (1.1);
		Host.Click ("crowbar");
		Assert.Equal (40, MainScript.GamePorgress);
		Assert.Equal (new[] { "ic_flashlight", "ic_crowbar" }, Items);
		Assert.Contains ("Analytics act6TakeCrowbar", Host.Log);
		Host.Click ("Button3");
		Host.Run (1);

		Assert.Equal ("ChapelOut(34)", Scene);
		Assert.Equal (2, Items.Length);
		// The crowbar is selected once and used twice on the door: the first tap removes wood1
		// (progress 41), the second removes wood2 (progress 42). A third tap gets only a line of
		// text.
		Select ("ic_crowbar");
		Host.Click ("door");
		Assert.Equal (41, MainScript.GamePorgress);
		Assert.Null (Obj ("wood1"));
		Assert.NotNull (Obj ("wood2"));
		Host.Click ("door");
		Assert.Equal (42, MainScript.GamePorgress);
		Assert.Null (Obj ("wood2"));
		Host.Click ("door");
		Assert.Equal ("detective3: text 18", Said);
		Select ("ic_crowbar");
		Host.Click ("windowOpen");
		Assert.Equal (43, MainScript.GamePorgress);
		Assert.Equal ("detective3: button 1", Host.Text ("TextButton2"));
		Host.Click ("Button2");
		Host.Run (1);
		Assert.Equal ("Window(35)", Scene);

		// Coming back from the window, both planks stay gone and Button2 keeps its window label,
		// so the scene rebuilds from the saved progress.
		Host.Click ("Button1");
		Host.Run (1);
		Assert.Equal ("ChapelOut(34)", Scene);
		Assert.Null (Obj ("wood1"));
		Assert.Null (Obj ("wood2"));
		Assert.Equal ("detective3: button 1", Host.Text ("TextButton2"));
		NoErrors ();
	}

	[Fact]
	public void WindowBoardsOffWithTheCrowbarThenTheScareAndTheWayIn ()
	{
		// Progress 43 with both items, as left by the chapel yard, starts the window scene
		// directly.
		MainScript.GamePorgress = 43;
		Give ("ic_flashlight", "ic_crowbar");
		Open ("Window(35)");
		Assert.Equal ("detective3: text 21", Said);
		Host.Click ("wood1");
		Assert.Equal ("detective3: text 25", Said);

		Select ("ic_crowbar");
		Host.Click ("wood1");
		// windowWood records the planks pried off: 1 after wood1, and 3 after wood2, at which
		// point both plank objects are destroyed.
		Assert.Equal (1, ChapelWindow.windowWood);
		Assert.True (Played ("act6_screamer", "showWoman"));
		Assert.True (Sound ("voronaScream").isPlaying);
		Assert.Equal ("detective3: text 23", Said);
		Assert.False (Host.Click ("window"));
		Host.Click ("wood2");
		Assert.Equal (3, ChapelWindow.windowWood);
		Assert.Equal ("detective3: text 24", Said);
		Assert.Null (Obj ("wood1"));
		Assert.Null (Obj ("wood2"));

		Select ("ic_crowbar");
		Host.Click ("window");
		Assert.Equal ("detective3: text 22", Said);
		Assert.Equal ("detective3: button 2", Host.Text ("TextButton2"));
		Host.Click ("Button2");
		Host.Run (1);
		Assert.Equal ("ChapelIn(36)", Scene);
		NoErrors ();
	}

	[Fact]
	public void ChapelInDarkUntilTheFlashlightThenTheWomanAndTheShadow ()
	{
		// Without the flashlight the chapel is dark: the woman's voice plays and the altar can't
		// be tapped. Selecting the light raises progress to 44 and sets the dark overlay to 0.6
		// alpha.
		MainScript.GamePorgress = 43;
		Give ("ic_flashlight", "ic_crowbar");
		Open ("ChapelIn(36)");
		Assert.Equal ("detective3: text 26", Said);
		Assert.Null (Obj ("act6_screamer2"));
		Assert.True (Sound ("womanTalk").isPlaying);
		Assert.False (Host.Click ("altar"));

		Select ("ic_flashlight");
		Assert.Equal (44, MainScript.GamePorgress);
		// Exact float equality works here because 0.6f is the literal value the overlay's alpha is
		// set to, with no arithmetic in between.
		Assert.Equal (0.6f, Obj ("fonBlack").GetComponent<SpriteRenderer> ().color.a);
		Assert.Equal ("detective3: text 29", Said);
		Assert.True (Sound ("screamer2").isPlaying);
		Assert.Equal (new[] { "detective3: button 3", "detective3: button 4", "detective3: button 5", "detective3: button 6" },
			new[] { 1, 2, 3, 4 }.Select (i => Host.Text ("TextButton" + i)));
		Host.Click ("altar");
		Assert.Equal ("detective3: text 35", Said);

		// Touching the first woman sets womanScreamer to 1 and hides her. A second tap is refused,
		// and 5.1 seconds later the shadow animation plays.
		Host.Click ("act6_screamer1");
		Assert.Equal ("detective3: text 36", Said);
		Assert.Equal (1, ChapelIn.womanScreamer);
		Assert.True (Played ("act6_screamer1", "hideWoman"));
		Assert.False (Host.Click ("act6_screamer1"));
		Host.Run (5.1);
		Assert.True (Played ("fon", "showShadow"));
		Assert.Equal ("detective3: text 28", Said);

		Host.Click ("Button1");
		Host.Run (1);
		Assert.Equal ("Altar(37)", Scene);
		Assert.Equal (0.7f, Sound ("rain").volume);
		NoErrors ();
	}

	[Fact]
	public void TheSecondWomanTouchedMakesTheClosetADeathTrap ()
	{
		// With womanScreamer at 1 the first woman is gone and only the second can be touched. That
		// sets the counter to 2, and the shadow does not appear.
		MainScript.GamePorgress = 49;
		ChapelIn.womanScreamer = 1;
		inventory.flashLightOn = 1;
		Give ("ic_flashlight");
		Open ("ChapelIn(36)");
		Assert.Null (Obj ("act6_screamer1"));
		Host.Click ("act6_screamer2");
		Assert.Equal (2, ChapelIn.womanScreamer);
		Host.Run (6);
		Assert.False (Played ("fon", "showShadow"));

		// With womanScreamer at 2, going from the barracks into the closet plays the screamer and
		// then the death screen about 1.6 seconds later.
		Host.Click ("Button4");
		Host.Run (1);
		Assert.Equal ("Barak(39)", Scene);
		Host.Click ("Button1");
		Host.Run (1);
		Assert.Equal ("Chulan(40)", Scene);
		Assert.True (Played ("screamer", "ShowScreamer"));
		Host.Run (1.6);
		Assert.True (Sound ("scream").isPlaying);
		Assert.True (Played ("DeadScane", "deadOn"));
		NoErrors ();
	}

	/// <summary>Turns the crucifix to each digit's position (1 to 12, from 6 at rest) and taps the code stone there.</summary>
	static void Dial (string code)
	{
		// Each character must be a digit from 1 to 9, since only those can equal a dial position.
		// Example for "1656": from 6 it takes seven turns to reach 1 and five to reach 6. Reaching
		// 5 takes eleven turns, wrapping past 12, and the last 6 takes one turn.
		int position = 6;
		foreach (char digit in code) {
			while (position != digit - '0') {
				Assert.True (Host.Click ("crusfix"));
				Host.Run (0.8);
				// This is the same wraparound the dial uses: 12 % 12 + 1 goes back to 1, and any
				// position below 12 goes up by one.
				position = position % 12 + 1;
			}
			Host.Click ("checkCode");
		}
	}

	[Fact]
	public void AltarBackViewCode1656DropsTheCrossTakenInTwoTaps ()
	{
		MainScript.GamePorgress = 49;
		// crossTake 1 is the state in which the altar's back view opens onto the dial; the Barak
		// test shows that reading the first diary sets this value.
		Altar.crossTake = 1;
		inventory.flashLightOn = 1;
		Give ("ic_flashlight");
		Open ("Altar(37)");
		Assert.Equal ("detective3: text 37", Said);
		Assert.Equal ("detective3: button 7", Host.Text ("TextButton1"));
		Assert.Null (Obj ("crusfix"));
		Host.Click ("jesus");
		Assert.Equal ("detective3: text 39", Said);

		// Button1 swaps to the back view, which removes the statue and relabels Button4 as "Back";
		// the crucifix and code stone are there to dial.
		Host.Click ("Button1");
		Assert.Null (Obj ("jesus"));
		Assert.Equal ("Back", Host.Text ("TextButton4"));
		Dial ("1656");
		Assert.Equal (2, Altar.crossTake);
		Assert.Equal ("detective3: text 43", Said);
		Assert.True (Sound ("crusFall").isPlaying);

		// After the right code the cross is dropped and shown. The first tap on it only shows it
		// close up, and the second tap puts ic_cru in the inventory and raises crossTake to 3.
		Host.Click ("Button4");
		Assert.True (Obj ("cruss").GetComponent<SpriteRenderer> ().enabled);
		Host.Click ("cruss");
		Assert.True (Played ("fon", "showCruss"));
		Assert.DoesNotContain ("ic_cru", Items);
		Host.Click ("cruss");
		Assert.Equal (3, Altar.crossTake);
		Assert.Equal (new[] { "ic_flashlight", "ic_cru" }, Items);
		Assert.Equal ("detective3: text 42", Said);
		Assert.Null (Obj ("cruss"));
		Host.Click ("Button2");
		Host.Run (1);
		Assert.Equal ("ChapelIn(36)", Scene);
		NoErrors ();
	}

	/// <summary>
	/// Both wrong codes differ from 1656 only in the last digit, so the check must run over all
	/// four taps and not stop at the first three.
	/// </summary>
	[Theory]
	[InlineData ("1655")]
	[InlineData ("1666")]
	public void AltarFourWrongTapsTurnTheDialBackAndStartAgain (string wrong)
	{
		MainScript.GamePorgress = 49;
		Altar.crossTake = 1;
		Open ("Altar(37)");
		Host.Click ("Button1");
		Dial (wrong);
		// The two seconds let the dial turn back after the wrong code, and the next assert expects
		// it to end at an angle of 0.
		Host.Run (2);
		Assert.Equal (1, Altar.crossTake);
		Assert.Contains ("Analytics act6WrongCodeAltar", Host.Log);
		// The angle is reduced to 0 to 360 before comparing, to three decimal places: a stored z
		// of -720 gives (-0 + 360) % 360, which is 0.
		Assert.Equal (0, (Obj ("crusfix").transform.eulerAngles.z % 360 + 360) % 360, 3);
		Dial ("1656");
		Assert.Equal (2, Altar.crossTake);
		NoErrors ();
	}

	[Fact]
	public void KitchenLidScareLadleAndTheClosetKeyFromThePot ()
	{
		// Kitchen entry at progress 46 with the light on. Lifting the lid plays the pot scare and
		// sets potCapRemove to 1.
		MainScript.GamePorgress = 46;
		inventory.flashLightOn = 1;
		Give ("ic_flashlight", "ic_crowbar");
		Open ("Kitchen(38)");
		Assert.Equal ("detective3: text 44", Said);
		Assert.Equal (0.5f, Sound ("rain").volume);
		Host.Click ("pot");
		Assert.Equal ("detective3: text 45", Said);
		Host.Click ("potCap");
		Assert.Equal (1, KitchenChapel.potCapRemove);
		Assert.True (Played ("fon", "potScreamer"));
		Assert.Equal ("detective3: text 48", Said);

		// The first ladle tap raises progress to 47 and makes the pot untappable until the second
		// tap takes the ladle into the inventory.
		Host.Click ("povareshka");
		Assert.Equal (47, MainScript.GamePorgress);
		Assert.False (Host.Click ("pot"));
		Host.Click ("povareshka");
		Assert.Equal (new[] { "ic_flashlight", "ic_crowbar", "ic_laddle" }, Items);
		Assert.Equal ("detective3: text 49", Said);

		// Using the ladle on the pot uses it up and drops the key. Taking the key gives
		// ic_keyChulan and progress 48.
		Select ("ic_laddle");
		Host.Click ("pot");
		Assert.Equal (new[] { "ic_flashlight", "ic_crowbar" }, Items);
		Assert.True (Sound ("potKey").isPlaying);
		Host.Click ("key");
		Assert.Equal (48, MainScript.GamePorgress);
		Assert.Equal (new[] { "ic_flashlight", "ic_crowbar", "ic_keyChulan" }, Items);
		Assert.Equal ("detective3: text 50", Said);
		Assert.Null (Obj ("key"));
		Host.Click ("Button2");
		Host.Run (1);
		Assert.Equal ("ChapelIn(36)", Scene);
		NoErrors ();
	}

	[Fact]
	public void BarakDiariesGiveTheAltarHintAndTheKeyOpensTheCloset ()
	{
		// The barracks at progress 48 pans the rain to the left, and the closet door refuses a
		// bare tap.
		MainScript.GamePorgress = 48;
		inventory.flashLightOn = 1;
		Give ("ic_flashlight", "ic_keyChulan");
		Open ("Barak(39)");
		Assert.Equal ("detective3: text 54", Said);
		Assert.Equal (-0.8f, Sound ("rain").panStereo);
		Host.Click ("door");
		Assert.Equal ("detective3: text 57", Said);

		// A pillow tap shows its diary, and the diary can't be tapped until about two seconds of
		// animation are over. The first diary sets Altar.crossTake to 1, and the second sets
		// Barak.showHintAltar.
		Host.Click ("pillow1");
		Assert.True (Played ("fon", "showDiary1"));
		Assert.False (Host.Click ("diary1"));
		Host.Run (2.1);
		Host.Click ("diary1");
		Assert.Equal (1, Altar.crossTake);
		Assert.Equal ("detective3: text 55", Said);
		Host.Click ("pillow2");
		Host.Run (2.1);
		Host.Click ("diary2");
		Assert.Equal (1, Barak.showHintAltar);
		Assert.Equal ("detective3: text 56", Said);

		// The closet key is used up on the door, and progress goes to 49.
		Select ("ic_keyChulan");
		Host.Click ("door");
		Assert.Equal (49, MainScript.GamePorgress);
		Assert.Equal (new[] { "ic_flashlight" }, Items);
		Assert.Equal ("detective3: text 59", Said);
		Assert.Equal ("detective3: button 8", Host.Text ("TextButton1"));
		Host.Click ("Button1");
		Host.Run (1);
		Assert.Equal ("Chulan(40)", Scene);
		NoErrors ();
	}

	[Fact]
	public void ChulanPhotosAndNewspaperReadGiveTheFinalTextAndTheEndButtons ()
	{
		// The closet pans the rain right. The first photo gives progress 50, and the second sets
		// chulanPhoto to 1.
		MainScript.GamePorgress = 49;
		inventory.flashLightOn = 1;
		Give ("ic_flashlight");
		Open ("Chulan(40)");
		Assert.Equal ("detective3: text 63", Said);
		Assert.Equal (0.8f, Sound ("rain").panStereo);
		Read ("photo1");
		Assert.Equal (50, MainScript.GamePorgress);
		Assert.Equal ("detective3: text 66", Said);
		Read ("photo2");
		Assert.Equal (1, Chulan.chulanPhoto);
		Assert.Equal ("detective3: text 67", Said);
		// A second read of the same photo leaves chulanPhoto and the line of text as they were.
		Read ("photo2");
		Assert.Equal (1, Chulan.chulanPhoto);
		Assert.Equal ("detective3: text 67", Said);
		// The newspaper raises chulanPhoto from 1 to 3 and progress to 51. After that the photos
		// can't be tapped.
		Read ("newspaper");
		Assert.Equal (3, Chulan.chulanPhoto);
		Assert.Equal (51, MainScript.GamePorgress);
		Assert.Equal ("detective3: text 71", Said);
		Assert.False (Host.Click ("photo1"));

		// After the closing line the end choice is offered on buttons 3 and 4, and Button2 is
		// disabled.
		Skip (1);
		Assert.Equal ("detective3: text 64", Said);
		Assert.Equal ("detective3: button 9", Host.Text ("TextButton3"));
		Assert.Equal ("detective3: button 10", Host.Text ("TextButton4"));
		Assert.False (Obj ("Button2").GetComponent<UnityEngine.UI.Button> ().enabled);
		NoErrors ();
	}

	[Fact]
	public void ChulanCaseWheelsOpenWith1957 ()
	{
		// Opening the case shows the lock at sorting order 30, and closing it returns the lock to
		// 0. While the lock is closing, its wheels refuse taps.
		MainScript.GamePorgress = 49;
		inventory.flashLightOn = 1;
		Open ("Chulan(40)");
		Host.Click ("case");
		Assert.True (Played ("case", "showLock"));
		Assert.Equal (30, Obj ("lock").GetComponent<SpriteRenderer> ().sortingOrder);
		Host.Run (1.1);
		Host.Click ("closeLock");
		Assert.False (Host.Click ("1"));
		Host.Run (1.1);
		Assert.Equal (0, Obj ("lock").GetComponent<SpriteRenderer> ().sortingOrder);
		Host.Click ("case");
		Host.Run (1.1);
		// The tap counts 1, 9, 5 and 7 match the code, so each wheel starts at zero and moves up
		// one per tap; the case stays shut until the fourth wheel reaches its digit.
		Tap ("1");
		Tap ("2", 9);
		Tap ("3", 5);
		Assert.Equal (0, Chulan.chulanCaseOpen);
		Tap ("4", 7);
		Assert.Equal (1, Chulan.chulanCaseOpen);
		Assert.True (Sound ("openLock").isPlaying);
		Assert.Null (Obj ("lock"));

		Host.Click ("case");
		Assert.True (Played ("fileOpen", "showFile"));
		Assert.Equal ("detective3: text 69", Host.Text ("fileTextLeft"));
		Host.Click ("pic1");
		Assert.True (Played ("fileOpen", "showPic1"));
		Host.Click ("fileOpen");
		Assert.True (Played ("fileOpen", "hideFile"));
		Host.Click ("empty1");
		Assert.Equal ("detective3: text 65", Said);
		NoErrors ();
	}

	[Theory]
	[InlineData ("Button3", 0, "act6NotGoForHelp")]
	[InlineData ("Button4", 1, "act6GoForHelp")]
	public void ChulanEndChoiceSetsTheHelpFlagAndStartsAct7 (string button, int podmoga, string analytics)
	{
		// Progress 50 with one photo already read sets up the state in which the newspaper gives
		// the final text directly.
		MainScript.GamePorgress = 50;
		Chulan.chulanPhoto = 1;
		inventory.flashLightOn = 1;
		Open ("Chulan(40)");
		Read ("newspaper");
		Skip (1);
		Host.Click (button);
		Assert.Equal (podmoga, RoadFinal.podmoga);
		Assert.Contains ("Analytics " + analytics, Host.Log);
		Assert.Equal (7, MainScript.ChooseAct);
		// This pins the switch to ActChange to between 9.9 and 10.2 seconds after the choice; the
		// rain object is gone afterwards.
		Host.Run (9.9);
		Assert.Equal ("Chulan(40)", Scene);
		Host.Run (0.3);
		Assert.Equal ("ActChange", Scene);
		Assert.Null (Obj ("rain"));
		NoErrors ();
	}
}
