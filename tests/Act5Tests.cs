// Act 5, the hospital's third floor (progress 26 to 36), with the first floor's rooms of act 3.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Extends HospitalFloorRooms, so the first-floor rooms used below (Reception, Hall1, Lift1,
/// Tualet) are not registered here. This constructor adds the four third-floor rooms.
/// </summary>
public class Act5Tests : HospitalFloorRooms
{
	public Act5Tests ()
	{
		Room ("LiftIn(28)", new[] { "Dark", "headNoise", "scare", "scratch", "damien", "screamerDoor", "doorsClose", "doorsOpen", "scare2", "knock", "Main Camera", "bang",
			"open", "eleStart", "eleLoop", "eleStop", "roof", "screamer", "handRight", "body", "head", "pushBut", "eleArriv", "DarkLift", "DeadScane", "Continue", "Exit" }, () => {
			Host.Add<start5Act> ("Script");
			// On attaches liftInTouch to each named object. Hidden then keeps three of them off
			// until the wake-up ends, and the first test checks this happens at exactly 5 seconds.
			On<liftInTouch> ("B1", "A1", "A2", "A3", "butLift", "close", "openDoor", "plakat");
			Host.Add<openDoorScreamer> ("fon");
			Hidden ("butLift", "plakat", "openDoor");
		});
		Room ("Hall3(29)", new[] { "fon", "doorClosing" }, () => {
			Host.Add<Hall3> ("Script");
			On<hallTouch> ("words", "doorClose", "doorStair", "door302");
		});
		Room ("302(31)", new[] { "rec", "recPlay", "noise", "fon", "blur" }, () => {
			Host.Add<but302> ("Script");
			On<room302Touch> ("word", "stol", "window1", "window2", "lamp", "screen1", "screen2", "shkaf", "saw", "doctor1", "doctor2", "key", "recorder", "photo");
			// The key stays hidden until the doctor's second tap plays showKey.
			Hidden ("key");
		});
		Room ("Archive(32)", new[] { "fileName", "fileTextLeft", "fileTextRight", "paperFlip", "fon", "blur" }, () => {
			Host.Add<Archive> ("Script");
			On<archiveTouch> ("file", "file2", "file3", "key", "photo", "fileShow", "fileOpen");
			Host.Add<elevatorScreamer> ("elevator");
			// Key, photo and fileOpen start hidden, and the elevator object carries
			// elevatorScreamer for the first-floor scare.
			Hidden ("key", "photo", "fileOpen");
		});
	}

	/// <summary>The lift at 26: the wake-up, then the door opened, which starts the screamer chain.</summary>
	static void OpenLiftDoor ()
	{
		MainScript.GamePorgress = 26;
		Open ("LiftIn(28)");
		// The 5 second wait is needed because openDoor only becomes clickable at that point.
		Host.Run (5);
		Host.Click ("openDoor");
	}

	[Fact]
	public void LiftWakeUpDoorChainLeadsToTheThirdFloorAndRoom302 ()
	{
		MainScript.GamePorgress = 26;
		Open ("LiftIn(28)");
		Assert.Contains ("liftWakeUp", Played ("Dark"));
		Assert.False (Obj ("Menu").GetComponent<UnityEngine.UI.Image> ().enabled);
		// At 4.9 seconds the door still refuses taps, and at 5.0 seconds it, the lift button and
		// the poster all accept them.
		Host.Run (4.9);
		Assert.False (Clickable ("openDoor"));
		Host.Run (0.1);
		Assert.True (Clickable ("openDoor") && Clickable ("butLift") && Clickable ("plakat"));
		Assert.Equal ("start5Act: text 1", Host.Text ("Text"));
		Host.Click ("butLift");
		Assert.Equal ("liftIn: text 7", Host.Text ("Text"));

		// The door chain runs on timers. Progress goes 26 to 27 on the tap, to 28 after 5 seconds,
		// the hatch offer appears on Button5 after 17 more, and after 13 more progress is 29 with
		// Button5 disabled.
		Host.Click ("openDoor");
		Assert.Equal (27, MainScript.GamePorgress);
		Assert.Equal ("liftIn: text 10", Host.Text ("Text"));
		Assert.False (Clickable ("openDoor"));
		Host.Run (5);
		Assert.Equal (28, MainScript.GamePorgress);
		Assert.Equal ("start5Act: text 2", Host.Text ("Text"));
		Host.Run (17);
		Assert.Equal ("liftIn: button 1", Host.Text ("TextButton5"));
		Host.Run (13);
		Assert.Equal (29, MainScript.GamePorgress);
		Assert.False (Obj ("Button5").GetComponent<UnityEngine.UI.Button> ().enabled);
		Assert.Equal ("start5Act: text 5", Host.Text ("Text"));

		// Entering the hall sets progress 30 and entering room 302 sets 31.
		Go ("Button4");
		Assert.Equal ("Hall3(29)", Scene);
		Assert.Equal (30, MainScript.GamePorgress);
		Assert.Equal ("hall3: text 1", Host.Text ("Text"));
		Assert.True (Playing ("doorClosing"));
		// Hall buttons 1, 4 and 5 take their labels from three different tables: hall2, hall3 and
		// ladderOut2.
		Assert.Equal (new[] { "hall2: button 4", "hall3: button 1", "ladderOut2: button 1" }, new[] { 1, 4, 5 }.Select (i => Host.Text ("TextButton" + i)));
		Host.Click ("door302");
		Assert.Equal ("hall3: text 6", Host.Text ("Text"));
		Go ("Button4");
		Assert.Equal ("302(31)", Scene);
		Assert.Equal (31, MainScript.GamePorgress);
		Assert.Equal ("302: text 1", Host.Text ("Text"));
		// Returning to the hall from 302 gives text 2 instead of the first-visit text 1.
		Go ("Button1");
		Assert.Equal ("hall3: text 2", Host.Text ("Text"));
		NoErrors ();
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void TheHatchAndTheRideUpBothEndInDeath (bool hatch)
	{
		// Both branches start 5 seconds after the door, at progress 28.
		OpenLiftDoor ();
		Host.Run (5);
		// Hatch path: after 17 seconds Button5 is taken, and 12.4 seconds later openDoorScreamer
		// plays on fon. The dead message is then sent to fon directly.
		if (hatch) {
			Host.Run (17);
			Host.Click ("Button5");
			Assert.False (Clickable ("openDoor"));
			Host.Run (12.4);
			Assert.Contains ("openDoorScreamer", Played ("fon"));
			Host.Send ("fon", "dead");
		} else {
			// Ride-up path: butLift then A1 shows text 5, butLift again 11.5 seconds later shows
			// text 8, and 8.5 seconds after that screamerUp plays.
			Host.Click ("butLift");
			Host.Click ("A1");
			Assert.Equal ("liftIn: text 5", Host.Text ("Text"));
			Host.Run (11.5);
			Host.Click ("butLift");
			Assert.Equal ("liftIn: text 8", Host.Text ("Text"));
			Host.Run (8.5);
			Assert.Contains ("screamerUp", Played ("fon"));
		}
		Assert.True (Playing ("screamer"));
		Assert.Contains ("deadOn", Played ("DeadScane"));
		Host.Run (30);
		// Death does not advance progress; it stays at 28 and no Button4 label is offered.
		Assert.Equal (28, MainScript.GamePorgress);
		Assert.Empty (Host.Text ("TextButton4"));
		NoErrors ();
	}

	[Theory]
	[InlineData ("en_US", "woods_eng")]
	[InlineData ("ru_RU", "woods")]
	public void RecorderPlaysEightStepsInTheTablesLanguage (string language, string clip)
	{
		MainScript.GamePorgress = 31;
		Open ("302(31)", language);
		Host.Click ("recorder");
		Assert.Equal (clip + "1", Obj ("rec").GetComponent<AudioSource> ().clip.name);
		Assert.False (Clickable ("doctor1"));
		// Steps 2 to 8 each need a 5 second wait and a tap, and each switches the clip to the
		// language prefix plus the step, such as "woods_eng5".
		for (int step = 2; step <= 8; step++) {
			Host.Run (5);
			Host.Click ("TextPanel");
			Assert.Equal (clip + step, Obj ("rec").GetComponent<AudioSource> ().clip.name);
			Assert.True (Playing ("rec"));
		}
		// The ninth tap stops the recording, starts the noise, makes doctor1 tappable and shows a
		// text containing "11".
		Host.Run (5);
		Host.Click ("TextPanel");
		Assert.False (Playing ("rec"));
		Assert.True (Playing ("noise"));
		Assert.True (Clickable ("doctor1"));
		Assert.Contains ("11", Host.Text ("Text"));
		NoErrors ();
	}

	[Fact]
	public void DoctorHidesTheLadderKeyAndThePhotoGivesTheCamera ()
	{
		MainScript.GamePorgress = 31;
		Open ("302(31)");
		// The first doctor tap only shows text 20 and plays nothing; the second tap plays showKey.
		Host.Click ("doctor1");
		Assert.Equal ("302: text 20", Host.Text ("Text"));
		Assert.Empty (Played ("fon"));
		Host.Click ("doctor1");
		Assert.Contains ("showKey", Played ("fon"));
		Obj ("key").GetComponent<BoxCollider2D> ().enabled = true; // as the showKey clip does
		// Taking the key moves progress from 31 to 32 and adds ic_keyLadder.
		Host.Click ("key");
		Assert.Equal (32, MainScript.GamePorgress);
		Assert.Equal (new[] { "ic_keyLadder" }, Items);
		Assert.Equal ("302: text 21", Host.Text ("Text"));
		Assert.True (Clickable ("doctor1"));

		// The photo also takes two taps. The second sets photoCamera to 1 and appends ic_camera
		// after the key.
		Host.Click ("photo");
		Assert.Contains ("showPhoto", Played ("fon"));
		Obj ("photo").GetComponent<BoxCollider2D> ().enabled = true; // as the showPhoto clip does
		Host.Click ("photo");
		Assert.Equal (1, but302.photoCamera);
		Assert.Equal (new[] { "ic_keyLadder", "ic_camera" }, Items);
		Assert.Equal ("302: text 23", Host.Text ("Text"));

		// After leaving and returning, the room shows text 2, the key and photo are gone, and the
		// doctor no longer plays anything.
		Go ("Button1");
		Go ("Button4");
		Assert.Equal ("302: text 2", Host.Text ("Text"));
		Assert.Null (Obj ("key"));
		Assert.Null (Obj ("photo"));
		Host.Click ("doctor1");
		Host.Click ("doctor1");
		Assert.Empty (Played ("fon"));
		NoErrors ();
	}

	[Fact]
	public void LadderKeyOpensTheReceptionDoorToTheArchive ()
	{
		MainScript.GamePorgress = 32;
		// The key is put straight into the inventory; at progress 32 Reception offers no Button4
		// label yet.
		inventory.invList.Add (new invBase (1, "ic_keyLadder"));
		Open ("Reception(19)");
		Assert.Empty (Host.Text ("TextButton4"));
		Select ("ic_keyLadder");
		// Using the selected key consumes it, moves progress to 33, plays openDoor and logs the
		// act5OpenReception analytics event.
		Host.Click ("door");
		Assert.Equal (33, MainScript.GamePorgress);
		Assert.Empty (Items);
		Assert.True (Playing ("openDoor"));
		Assert.Equal ("reception: text 6", Host.Text ("Text"));
		Assert.Contains ("Analytics act5OpenReception", Host.Log);
		Go ("Button4");
		Assert.Equal ("Archive(32)", Scene);
		Assert.Equal ("archive: text 1", Host.Text ("Text"));
		// After a round trip through Hall1, Reception offers Button4 and the door only answers
		// with "move: open 1".
		Go ("Button2");
		Assert.Equal ("Hall1(18)", Scene);
		Go ("Button2");
		Assert.Equal ("reception: button 1", Host.Text ("TextButton4"));
		Host.Click ("door");
		Assert.Equal ("move: open 1", Host.Text ("Text"));
		NoErrors ();
	}

	/// <summary>Opens the next file and its page; returns the file's title.</summary>
	static string ReadFile ()
	{
		// The title is read from fileName before fileShow opens the page.
		Host.Click ("file");
		string title = Host.Text ("fileName");
		Host.Click ("fileShow");
		return title;
	}

	static void CloseFile ()
	{
		// Between files the fileShow collider is re-enabled, so ReadFile can open the next one.
		Host.Click ("fileOpen");
		Obj ("fileShow").GetComponent<BoxCollider2D> ().enabled = true; // as the next showFile clip does
	}

	/// <summary>The archive at 34 on file 2: the key shown, taken in two taps.</summary>
	static void TakeKey202 ()
	{
		// numFile 1 at progress 34 makes the next ReadFile open the second file, which holds the
		// key.
		MainScript.GamePorgress = 34;
		Archive.numFile = 1;
		Open ("Archive(32)");
		ReadFile ();
		Host.Click ("key");
		Assert.Contains ("takeKey", Played ("fon"));
		Obj ("key").GetComponent<SpriteRenderer> ().sortingOrder = 40; // as the takeKey clip does
		Host.Click ("key");
	}

	[Fact]
	public void FilesCycleAndTheSecondHoldsKey202Only ()
	{
		// The files cycle through five titles, texts 3, 6, 9, 12 and 15, and then back to 3. Only
		// the second one moves progress from 33 to 34 and shows the key.
		MainScript.GamePorgress = 33;
		Open ("Archive(32)");
		Assert.Equal ("archive: text 3", ReadFile ());
		Assert.False (Shown ("key"));
		Assert.True (Clickable ("fileOpen"));
		Assert.Equal ("archive: text 4", Host.Text ("fileTextLeft"));
		CloseFile ();
		Assert.Equal ("archive: text 6", ReadFile ());
		Assert.Equal (34, MainScript.GamePorgress);
		Assert.True (Shown ("key") && Clickable ("key"));
		foreach (string title in new[] { "archive: text 9", "archive: text 12", "archive: text 15", "archive: text 3" }) {
			// CloseFile is not called in this loop, so the collider is re-enabled by hand before
			// each read.
			Obj ("fileShow").GetComponent<BoxCollider2D> ().enabled = true;
			Assert.Equal (title, ReadFile ());
		}

		// Restart, then the key taken: progress 35, ic_key202 in hand and the elevator sound
		// playing. 10 seconds later stageNum is 2, the text is 22 and numFile is 2.
		Restart ();
		TakeKey202 ();
		Assert.Equal (35, MainScript.GamePorgress);
		Assert.Equal (new[] { "ic_key202" }, Items);
		Assert.Null (Obj ("key"));
		Assert.Equal ("archive: text 20", Host.Text ("Text"));
		Assert.True (Playing ("elevator"));
		Host.Run (10);
		Assert.Equal (2, LiftIn1.stageNum);
		Assert.Equal ("archive: text 22", Host.Text ("Text"));
		Assert.Equal (2, Archive.numFile);
		NoErrors ();
	}

	/// <summary>
	/// Rows: with numFile 3 the opened file shows the photo and fileOpen refuses taps; with numFile
	/// 4 there is no photo.
	/// </summary>
	[Theory]
	[InlineData (3, true)]
	[InlineData (4, false)]
	public void WomansPhotoLiesInTheFileOpenedAtNumFile4 (int numFile, bool photo)
	{
		MainScript.GamePorgress = 36;
		Archive.numFile = numFile;
		Open ("Archive(32)");
		ReadFile ();
		Assert.Equal (photo, Shown ("photo"));
		Assert.Equal (!photo, Clickable ("fileOpen"));
		if (photo) {
			Host.Click ("photo");
			Obj ("photo").GetComponent<SpriteRenderer> ().sortingOrder = 40; // as the takePhoto clip does
			Host.Click ("photo");
			Assert.Equal (new[] { "ic_woman_photo" }, Items);
			Assert.Equal (1, Archive.takePhotoWoman);
			Assert.Equal ("archive: text 21", Host.Text ("Text"));
			// Reading the same file again after the photo is taken leaves fileOpen tappable, so
			// the photo is not offered twice.
			Archive.numFile = 3;
			ReadFile ();
			Assert.True (Clickable ("fileOpen"));
		}
		NoErrors ();
	}

	[Theory]
	[InlineData ("Hall1(18)", "archive: text 25")]
	[InlineData ("Lift1(21)", "archive: text 24")]
	public void LiftSoundsEndInTheScareOnTheFirstFloor (string room, string text)
	{
		TakeKey202 ();
		// The two rows either stay in Hall1 or step on into Lift1(21).
		Go ("Button2");
		if (room == "Lift1(21)")
			Go ("Button4");
		Assert.Equal (room, Scene);
		Assert.False (Obj ("Menu").GetComponent<UnityEngine.UI.Image> ().enabled);
		// 34 seconds after leaving the archive, stageNum drops to 1 and the scare flag is set. 8
		// seconds later showPaxton2 plays and the death screen follows, with a text that depends
		// on the room.
		Host.Run (34);
		Assert.Equal (1, LiftIn1.stageNum);
		Assert.True (elevatorScreamer.startEleScreamer);
		Host.Run (8);
		Assert.Contains ("showPaxton2", Played ("elevator"));
		Assert.Contains ("deadOn", Played ("DeadScane"));
		Assert.Equal (text, Host.Text ("Text"));
		NoErrors ();
	}

	[Fact]
	public void PaxtonPassesTheStallAndAct6Begins ()
	{
		// photoCamera is set first so that the PlayerPrefs check at the end sees 1.
		but302.photoCamera = 1;
		TakeKey202 ();
		Go ("Button2");
		Go ("Button3");
		Assert.Equal ("Tualet(20)", Scene);
		Assert.Equal ("toilet: text 4", Host.Text ("Text"));
		Assert.Null (Obj ("hole"));
		Host.Click ("kabinka4");
		Assert.Equal ("toilet: text 21", Host.Text ("Text"));
		Assert.True (Shown ("kabinka4") && Clickable ("close4"));
		// The stall waits for the scare flag, which is set 34 seconds after the archive. Only then
		// does close4 lead on: text 22, text 24 after 6 seconds, and after 28 more progress 36,
		// the flag cleared and Act1End playing.
		Host.Run (34);
		Assert.True (elevatorScreamer.startEleScreamer);
		Host.Click ("close4");
		Assert.Equal ("toilet: text 22", Host.Text ("Text"));
		Host.Run (6);
		Assert.Equal ("toilet: text 24", Host.Text ("Text"));
		Host.Run (28);
		Assert.Equal (36, MainScript.GamePorgress);
		Assert.False (elevatorScreamer.startEleScreamer);
		Assert.Equal ("toilet: text 25", Host.Text ("Text"));
		Assert.Contains ("Act1End", Played ("White"));
		// 18 seconds after Act1End the act change loads with ChooseAct 6.
		Host.Run (18);
		Assert.Equal ("ActChange", Scene);
		Assert.Equal (6, MainScript.ChooseAct);
		Assert.Equal (1, PlayerPrefs.GetInt ("photoCamera"));
		NoErrors ();
	}

	[Fact]
	public void StallWaitsForTheLiftsScareFlag ()
	{
		MainScript.GamePorgress = 35;
		Open ("Tualet(20)");
		Host.Click ("kabinka4");
		// Without the scare flag, even 120 seconds in the stall change nothing.
		Host.Run (120);
		Assert.Equal (35, MainScript.GamePorgress);
		Assert.Equal ("toilet: text 21", Host.Text ("Text"));
		Host.Click ("close4");
		Assert.False (Shown ("kabinka4"));
		Host.Click ("kabinka4");
		// Setting the flag after re-entering the stall lets the act end within 70 seconds.
		elevatorScreamer.startEleScreamer = true;
		Host.Run (70);
		Assert.Equal (36, MainScript.GamePorgress);
		Assert.Equal ("ActChange", Scene);
		NoErrors ();
	}

	[Fact]
	public void PeepholeAtPaxtonsVisitEndsInDeathNotAct6 ()
	{
		MainScript.GamePorgress = 35;
		elevatorScreamer.startEleScreamer = true;
		Open ("Tualet(20)");
		// savePosition is broadcast to Loading before the stall is entered; after the death,
		// Continue keeps the player in Tualet(20).
		Obj ("Loading").BroadcastMessage ("savePosition");
		Host.Click ("kabinka4");
		Host.Click ("holeIn");
		Assert.True (Shown ("holeIn") && Clickable ("back2"));
		Assert.False (Shown ("kabinka4"));
		// 13 seconds at the peephole trigger the screamer and log the analytics event. The holeIn
		// clip plays exactly once.
		Host.Run (13);
		Assert.Contains ("Analytics act5ScreamerToilet", Host.Log);
		Assert.True (Playing ("screamer"));
		Assert.Single (Played ("holeIn"));
		Host.Send ("holeIn", "Death");
		Assert.Contains ("deadOn", Played ("DeadScane"));
		// Death leaves progress at 35 and the scene at Tualet(20), and Continue stays clickable.
		Host.Run (60);
		Assert.Equal (35, MainScript.GamePorgress);
		Assert.Equal ("Tualet(20)", Scene);
		Assert.True (Host.Click ("Continue"));
		Host.Run (1);
		Assert.Equal ("Tualet(20)", Scene);
		Host.Click ("kabinka4");
		Host.Click ("holeIn");
		Host.Run (13);
		// Repeating the peephole after Continue does not log the analytics event a second time.
		Assert.Single (Host.Log, l => l == "Analytics act5ScreamerToilet");
		NoErrors ();
	}
}
