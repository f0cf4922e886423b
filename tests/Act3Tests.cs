// Act 3, the hospital's first floor (progress 19 to 23), and the builders of the floor's rooms that
// act 5 plays again.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Abstract, so xUnit runs no tests from it; its constructor runs before the derived class's for
/// every test and registers the first-floor rooms, which act 5 plays again.
/// </summary>
public abstract class HospitalFloorRooms : GameTest
{
	/// <summary>
	/// The death overlay's three objects, put at the front of the object lists of rooms where the
	/// player can die.
	/// </summary>
	static readonly string[] Death = { "DeadScane", "Continue", "Exit" };

	protected HospitalFloorRooms ()
	{
		// No plain objects: the stairs room needs only its script and hotspots.
		Room ("LadderIn1(16)", new string[0], () => {
			Host.Add<StartAct3> ("Script");
			On<ladderIn1Touch> ("door", "znak", "words", "words2");
		});
		Room ("Podval(17)", new[] { "knock", "slam", "fon", "lock1", "lock2", "openLock", "Sounds/lock" }, () => {
			Host.Add<Podval> ("Script");
			On<podvalTouch> ("door", "lock");
		});
		Room ("Hall1(18)", Death.Concat (new[] { "closeDoor", "doorOpen" }).ToArray (), () => {
			Host.Add<Hall1> ("Script");
			On<hall1Touch> ("tualet", "reception", "lift", "door");
		});
		Room ("Reception(19)", new[] { "file1Text", "file2Text", "paperFlip", "blur", "openDoor", "pushLock", "openBox", "closeDoor" }, () => {
			Host.Add<Reception> ("Script");
			On<receptionTouch> ("door", "box", "file1", "file2", "bigLock", "close");
			// Ten buttons, bigLock/but1 to bigLock/but10, form the reception lock; the tests open
			// it with 1, 2, 3, 10 in that order.
			for (int i = 1; i <= 10; i++)
				Host.Add<lockRecBut> ("bigLock/but" + i);
			Hidden ("box");
		});
		Room ("Tualet(20)", Death.Concat (new[] { "holeUp", "fon", "wakeUp", "tualetFlush", "screamer", "openDoor", "scratch", "word", "headNoise", "White", "step1", "step2", "step3", "step4", "arm", "closeDoor" }).ToArray (), () => {
			Host.Add<Tualet> ("Script");
			On<kabinka> ("kabinka1", "kabinka1/close1", "kabinka2", "kabinka2/close2", "kabinka3", "kabinka4", "kabinka4/close4", "hole", "back1", "holeIn", "back2");
			On<tualetTouch> ("kabinka1/tualet1", "kabinka1/code", "kabinka1/bumaga", "kabinka1/ersh", "kabinka1/textKab1", "kabinka2/tualet2", "kabinka2/bumaga", "kabinka2/ersh", "hole/tualet3", "raka", "mirror");
			// Called after the On lines, so every path already exists for GameObject.Find.
			Hidden ("kabinka1", "kabinka1/close1", "kabinka1/tualet1", "kabinka1/code", "kabinka1/bumaga", "kabinka1/ersh", "kabinka1/textKab1", "kabinka2", "kabinka2/close2",
				"kabinka2/tualet2", "kabinka2/bumaga", "kabinka2/ersh", "kabinka3", "kabinka4", "kabinka4/close4", "hole", "hole/tualet3", "back1", "holeUp", "holeIn", "back2");
		});
		Room ("Lift1(21)", Death.Concat (new[] { "liftJam", "liftClose", "pushButton", "liftOpen", "blur" }).ToArray (), () => {
			Host.Add<Lift1> ("Script");
			Host.Add<lift1Touch> ("oil");
			Host.Add<liftDoor> ("openDoor");
			Host.Add<liftBut> ("liftBut");
			Host.Add<closeLift> ("fon");
		});
		Room ("Exit(22)", new[] { "telekFull", "telekScreen", "telekOn", "telekNoise", "telekPushBut", "telekScreamer", "telekScream", "telekOff", "closeDoor" }, () => {
			Host.Add<Exit> ("Script");
			On<exitTouch> ("divan", "telek", "tumba", "oknoRight", "oknoLeft", "door");
			// telekBut1 to telekBut8 come from Enumerable.Range (1, 8), the same eight that Hidden
			// switches off below.
			On<telekTouch> (new[] { "telekTrigger", "telekClose" }.Concat (Enumerable.Range (1, 8).Select (i => "telekBut" + i)).ToArray ());
			Hidden (new[] { "telekFull", "telekScreen", "telekTrigger", "telekClose" }.Concat (Enumerable.Range (1, 8).Select (i => "telekBut" + i)).ToArray ());
		});
		Room ("LiftIn1(23)", new[] { "pushBut", "doorsClose", "fon", "eleStart", "eleLoop", "eleStop", "eleArriv", "DarkLift", "headNoise", "plakat" }, () => {
			Host.Add<LiftIn1> ("Script");
			On<liftInTouch> ("B1", "A1", "A2", "A3", "butLift", "close", "openDoor");
		});
	}

	/// <summary>
	/// Works as Act1Tests.On but takes paths, so children such as kabinka1/close1 get their own
	/// script.
	/// </summary>
	protected static void On<T> (params string[] paths) where T : MonoBehaviour, new()
	{
		foreach (string path in paths)
			Host.Add<T> (path);
	}

	/// <summary>Objects the scene holds hidden: sprite and colliders off until a script shows them.</summary>
	protected static void Hidden (params string[] paths)
	{
		// Each path is found with GameObject.Find rather than made, so it must already exist: the
		// rooms call this after On, or list the object among their plain objects.
		foreach (GameObject go in paths.Select (GameObject.Find)) {
			go.GetComponent<SpriteRenderer> ().enabled = false;
			foreach (Collider2D c in go.GetComponents<Collider2D> ())
				c.enabled = false;
		}
	}

	/// <summary>The collider that the scripts switch: a polygon on these few, else a box.</summary>
	protected static bool Clickable (string name)
	{
		GameObject go = Obj (name);
		// Compares the bare name, so close4 stands for kabinka4/close4: Clickable ("kabinka3")
		// reads a PolygonCollider2D, Clickable ("kabinka4") a BoxCollider2D.
		return new[] { "kabinka3", "close4", "back1", "back2", "telekClose", "shkaf" }.Contains (name) ? go.GetComponent<PolygonCollider2D> ().enabled : go.GetComponent<BoxCollider2D> ().enabled;
	}

	protected static bool Shown (string name) { return Obj (name).GetComponent<SpriteRenderer> ().enabled; }

	protected static bool Playing (string name) { return Obj (name).GetComponent<AudioSource> ().isPlaying; }

	protected static System.Collections.Generic.List<string> Played (string name) { return Obj (name).GetComponent<Animation> ().played; }

	/// <summary>Clicks a button of the shared interface and waits for the fade and the load.</summary>
	protected static void Go (string button)
	{
		// Asserting the click's result makes a button that could not be pressed fail here, before
		// the scene check; the 1 s wait is longer than Walk's 0.55 s.
		Assert.True (Host.Click (button));
		Host.Run (1);
	}

}

public class Act3Tests : HospitalFloorRooms
{
	[Fact]
	public void StairsWakeUpThenTheBasementDoorAnswersTheFirstKnock ()
	{
		MainScript.GamePorgress = 19;
		Open ("LadderIn1(16)");
		// Arrival moves progress from 19 to 20 and plays WakeUp; the buttons appear only after
		// five seconds.
		Assert.Equal (20, MainScript.GamePorgress);
		Assert.Contains ("WakeUp", Played ("Black"));
		Assert.Empty (Host.Text ("TextButton1"));
		Host.Run (5);
		Assert.Equal ("ladder1: text 8", Host.Text ("Text"));
		// Buttons 1, 4 and 5 are read by number; 2 and 3 are not checked.
		Assert.Equal (new[] { "ladder1: button 1", "ladder1: button 2", "ladderOut2: button 4" }, new[] { 1, 4, 5 }.Select (i => Host.Text ("TextButton" + i)));
		Host.Click ("znak");
		Assert.Equal ("ladder1: text 4", Host.Text ("Text"));

		Go ("Button1");
		Assert.Equal ("Podval(17)", Scene);
		Assert.Equal ("ladder0: text 1", Host.Text ("Text"));
		// The first knock switches the basement's ambience clip to act1, as checked just after it.
		Assert.Equal ("1f_basement_ambience", Obj ("FonSound").GetComponent<AudioSource> ().clip.name);
		Host.Click ("door");
		Assert.True (Playing ("knock"));
		Assert.Equal ("ladder0: text 5", Host.Text ("Text"));
		Assert.Equal (1, Podval.knockPodval);
		Assert.Equal ("act1", Obj ("FonSound").GetComponent<AudioSource> ().clip.name);
		// The slam is bracketed between 1.9 s and 2.1 s after the knock, and the fon animation
		// plays once.
		Host.Run (1.9);
		Assert.False (Playing ("slam"));
		Host.Run (0.2);
		Assert.True (Playing ("slam"));
		Assert.Single (Played ("fon"));
		Assert.Equal ("ladder0: text 8", Host.Text ("Text"));
		// A second knock repeats text 5, but fon is not played again.
		Host.Click ("door");
		Host.Run (3);
		Assert.Equal ("ladder0: text 5", Host.Text ("Text"));
		Assert.Single (Played ("fon"));

		Go ("Button4");
		Assert.Equal ("LadderIn1(16)", Scene);
		Assert.Equal ("ladder1: text 6", Host.Text ("Text"));
		// Back in the basement with knockPodval at 1, the opening text is ladder0: text 2 instead
		// of text 1.
		Go ("Button1");
		Assert.Equal ("ladder0: text 2", Host.Text ("Text"));
		NoErrors ();
	}

	/// <summary>
	/// At 20 and 70 the stairs door leads out; at 27 it stays shut with text 9 and closeDoor, and
	/// Button5 then goes to Exit(22). Progress 70 also changes the opening text to hall1: text 2.
	/// </summary>
	[Theory]
	[InlineData (20, "hall1: text 1", "hall1: text 5", "LadderIn1(16)")]
	[InlineData (27, "hall1: text 1", "hall1: text 6", "Hall1(18)")]
	[InlineData (70, "hall1: text 2", "hall1: text 7", "LadderIn1(16)")]
	public void HallTextsLiftAndStairDoorFollowProgress (int progress, string text, string lift, string afterStairs)
	{
		MainScript.GamePorgress = progress;
		Open ("Hall1(18)");
		Assert.Equal (text, Host.Text ("Text"));
		Assert.Equal (new[] { "ladderOut2: button 1", "hall1: button 1", "hall1: button 2", "hall2: button 4", "hall1: button 3" }, Enumerable.Range (1, 5).Select (i => Host.Text ("TextButton" + i)));
		Host.Click ("lift");
		Assert.Equal (lift, Host.Text ("Text"));
		Host.Click ("reception");
		Assert.Equal ("hall1: text 4", Host.Text ("Text"));
		Go ("Button1");
		Assert.Equal (afterStairs, Scene);
		if (afterStairs == "Hall1(18)") {
			Assert.Equal ("hall1: text 9", Host.Text ("Text"));
			Assert.True (Playing ("closeDoor"));
			Go ("Button5");
			Assert.Equal ("Exit(22)", Scene);
		}
		NoErrors ();
	}

	[Fact]
	public void ReceptionCodeOpensTheBoxAndItsFiles ()
	{
		MainScript.GamePorgress = 20;
		Open ("Reception(19)");
		Assert.Equal ("reception: text 1", Host.Text ("Text"));
		Assert.Equal ("Back", Host.Text ("TextButton1"));
		Host.Click ("door");
		Assert.Equal ("reception: text 5", Host.Text ("Text"));
		Assert.True (Playing ("closeDoor"));
		// The box is hidden and not tappable until the lock is solved.
		Assert.False (Clickable ("box"));

		Host.Click ("bigLock");
		Assert.Contains ("ShowLock", Played ("bigLock"));
		Assert.Contains ("blur", Played ("blur"));
		// but1, but2, but3, but10 is the code: it sets the static openLockReception, removes the
		// lock and shows the box.
		foreach (string but in new[] { "but1", "but2", "but3", "but10" })
			Host.Click (but);
		Assert.Equal (1, Reception.openLockReception);
		Assert.Null (Obj ("bigLock"));
		Assert.True (Shown ("box"));
		Assert.Equal ("reception: text 3", Host.Text ("Text"));
		// The stub's Analytics.CustomEvent writes "Analytics " plus the event name to the log,
		// which is how the easter egg's event is checked.
		Assert.Contains ("Analytics act3ReceptionEasterEgg", Host.Log);

		Host.Click ("box");
		Assert.Equal ("reception: text 7", Host.Text ("file1Text"));
		// While the files are open the door is not tappable; it is tappable again once file2 is
		// closed.
		Assert.False (Clickable ("door"));
		Host.Click ("file1");
		Assert.Equal ("reception: text 8", Host.Text ("file2Text"));
		// 1.5 s pass before file2 is tapped.
		Host.Run (1.5);
		Host.Click ("file2");
		Assert.Equal ("reception: text 9", Host.Text ("Text"));
		Assert.True (Clickable ("door"));
		Go ("Button1");
		Assert.Equal ("Hall1(18)", Scene);
		NoErrors ();
	}

	[Fact]
	public void ReceptionCodeCountsOnlyAnExactRunAndStaysOpen ()
	{
		Open ("Reception(19)");
		Host.Click ("bigLock");
		// An extra 4 inside the sequence gives no match: only the exact run 1, 2, 3, 10 opens the
		// box.
		foreach (string but in new[] { "but1", "but2", "but3", "but4", "but10" })
			Host.Click (but);
		Assert.False (Shown ("box"));
		// close hides the lock and makes the door tappable; reopening shows lockRecCode cleared,
		// so the next attempt starts from empty.
		Host.Click ("close");
		Assert.Contains ("HideLock", Played ("bigLock"));
		Assert.True (Clickable ("door"));
		Host.Click ("bigLock");
		Assert.Equal ("", Reception.lockRecCode);
		foreach (string but in new[] { "but1", "but2", "but3", "but10" })
			Host.Click (but);
		Assert.True (Shown ("box"));

		// After Restart the static is set before Open, so the reopened room finds the lock solved:
		// no bigLock, and the box tappable.
		Restart ();
		Reception.openLockReception = 1;
		Open ("Reception(19)");
		Assert.Null (Obj ("bigLock"));
		Assert.True (Clickable ("box"));
		NoErrors ();
	}

	[Fact]
	public void ToiletStallsMirrorAndPeephole ()
	{
		MainScript.GamePorgress = 20;
		Open ("Tualet(20)");
		Assert.Equal ("toilet: text 5", Host.Text ("Text"));
		Assert.Equal ("ladderOut2: button 4", Host.Text ("TextButton3"));
		// At progress 20 kabinka4 is not tappable, while kabinka1 to kabinka3 open on a tap.
		Assert.False (Clickable ("kabinka4"));
		Host.Click ("kabinka1");
		Assert.Equal ("toilet: text 15", Host.Text ("Text"));
		Assert.True (Shown ("kabinka1"));
		// With a stall open the mirror is not tappable; closing the stall gives back the room's
		// text 5 and turns off its hotspots, such as code.
		Assert.False (Clickable ("mirror"));
		Host.Click ("code");
		Assert.Equal ("toilet: text 8", Host.Text ("Text"));
		Host.Click ("close1");
		Assert.False (Shown ("kabinka1"));
		Assert.False (Clickable ("code"));
		Assert.Equal ("toilet: text 5", Host.Text ("Text"));
		Host.Click ("kabinka2");
		Host.Click ("tualet2");
		// tualet2 flushes, playing tualetFlush with text 13.
		Assert.True (Playing ("tualetFlush"));
		Assert.Equal ("toilet: text 13", Host.Text ("Text"));
		Host.Click ("close2");
		Host.Click ("kabinka3");
		Assert.Equal ("toilet: text 18", Host.Text ("Text"));
		Host.Click ("mirror");
		Assert.Equal ("toilet: text 11", Host.Text ("Text"));

		Host.Click ("hole");
		Assert.Equal ("toilet: text 23", Host.Text ("Text"));
		Assert.True (Clickable ("back1"));
		// Leaving by back1 after 4.5 s plays no screamer and makes the hole tappable again;
		// staying five seconds on the second look brings the screamer and disables back1.
		Host.Run (4.5);
		Host.Click ("back1");
		Host.Run (2);
		Assert.False (Playing ("screamer"));
		Assert.True (Clickable ("hole"));
		Host.Click ("hole");
		Host.Run (5);
		Assert.True (Playing ("screamer"));
		Assert.Single (Played ("hole"));
		Assert.False (Clickable ("back1"));
		// act3ScreamerToilet is expected twice over the two looks, not only for the one that
		// screamed.
		Assert.Equal (2, Host.Log.Count (l => l == "Analytics act3ScreamerToilet"));
		NoErrors ();
	}

	[Fact]
	public void OilFreesTheJammedLiftWhoseDoorsOpenToTheCabin ()
	{
		MainScript.GamePorgress = 20;
		Open ("Lift1(21)");
		Assert.Equal ("liftOut1: text 4", Host.Text ("Text"));
		Assert.True (Playing ("liftJam"));
		Assert.Contains ("brokenLift", Played ("fon"));
		Host.Click ("openDoor");
		Assert.Equal ("liftOut2: text 12", Host.Text ("Text"));
		Host.Click ("liftBut");
		Assert.Equal ("liftOut2: text 3", Host.Text ("Text"));
		// Before the oil the lift button gives text 3, progress stays 20 and no TextButton3 is
		// offered.
		Assert.Equal (20, MainScript.GamePorgress);
		Assert.Empty (Host.Text ("TextButton3"));

		Host.Click ("oil");
		Assert.Contains ("showOil", Played ("oil"));
		// While the oil is shown the lift button is not tappable; the second tap on the oil, a
		// second later, takes it.
		Assert.False (Clickable ("liftBut"));
		Host.Run (1);
		Host.Click ("oil");
		Assert.Equal (new[] { "ic_oil" }, Items);
		// Taking the oil moves progress from 20 straight to 22 and stops liftJam; calling the lift
		// then gives 23.
		Assert.Equal (22, MainScript.GamePorgress);
		Assert.Equal (1, Lift1.oil);
		Assert.False (Playing ("liftJam"));
		Assert.Equal ("liftOut1: text 5", Host.Text ("Text"));
		Assert.Null (Obj ("oil"));
		Host.Click ("openDoor");
		Assert.Equal ("liftOut2: text 10", Host.Text ("Text"));

		Host.Click ("liftBut");
		Assert.Equal (23, MainScript.GamePorgress);
		Assert.Contains ("openLift", Played ("fon"));
		Assert.Equal ("liftOut2: text 6", Host.Text ("Text"));
		// The call sets LiftIn1.stageNum to 1, the floor the cabin opens on.
		Assert.Equal (1, LiftIn1.stageNum);
		Host.Click ("liftBut");
		Assert.Equal ("liftOut2: text 7", Host.Text ("Text"));
		Go ("Button3");
		Assert.Equal ("LiftIn1(23)", Scene);
		Assert.Equal ("liftIn: text 1", Host.Text ("Text"));
		NoErrors ();
	}

	[Fact]
	public void LoungeTextsAndTheTvCloseUp ()
	{
		MainScript.GamePorgress = 20;
		Open ("Exit(22)");
		Assert.Equal ("exit: text 2", Host.Text ("Text"));
		Assert.Empty (Host.Text ("TextButton6"));
		Host.Click ("door");
		Assert.Equal ("exit: text 9", Host.Text ("Text"));
		Host.Click ("oknoLeft");
		Assert.Equal ("exit: text 7", Host.Text ("Text"));

		Host.Click ("telek");
		Assert.True (Shown ("telekFull") && Shown ("telekScreen") && Shown ("telekBut8"));
		Assert.True (Clickable ("telekTrigger") && Clickable ("telekBut1") && Clickable ("telekClose"));
		// The close-up disables the sofa and the shared Button2 while it is open.
		Assert.False (Clickable ("divan") || Obj ("Button2").GetComponent<Button> ().enabled);
		Host.Click ("telekBut3");
		Host.Run (0.3);
		// A digit pressed with the TV off is not entered; telekTrigger switches it on first.
		Assert.Equal ("", Exit.telekCode);
		Host.Click ("telekTrigger");
		Assert.Equal (1, Exit.telekOn);
		Assert.True (Playing ("telekNoise"));
		Host.Click ("telekBut3");
		Assert.Equal ("3", Exit.telekCode);
		Host.Click ("telekClose");
		Assert.Equal (0, Exit.telekOn);
		// telekClose switches the TV off and clears the code.
		Assert.Equal ("", Exit.telekCode);
		Assert.False (Shown ("telekFull") || Shown ("telekBut8") || Clickable ("telekBut1"));
		Assert.True (Clickable ("divan") && Obj ("Button2").GetComponent<Button> ().enabled);
		Go ("Button2");
		Assert.Equal ("Hall1(18)", Scene);
		NoErrors ();
	}

	/// <summary>
	/// 1812 shows the story screen without a sound; 1821, the same digits in another order, shows
	/// noise with the scream. Either way trigger and close are locked for two seconds, then the TV
	/// goes off with the empty screen.
	/// </summary>
	[Theory]
	[InlineData ("1812", "act8_tvset_story", false)]
	[InlineData ("1821", "act8_tvset_noise", true)]
	public void TvCodeShowsTheStoryOnlyFor1812 (string code, string screen, bool scream)
	{
		Open ("Exit(22)");
		Host.Click ("telek");
		Host.Click ("telekTrigger");
		foreach (char digit in code)
			Host.Click ("telekBut" + digit);
		// Compared by prefix, so only the start of the sprite name is fixed.
		Assert.StartsWith (screen, Obj ("telekScreen").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (scream, Playing ("telekScream"));
		Assert.False (Clickable ("telekTrigger") || Clickable ("telekClose"));
		Host.Run (2);
		Assert.True (Clickable ("telekTrigger"));
		Assert.Equal (0, Exit.telekOn);
		Assert.Equal ("act8_tvset_empty", Obj ("telekScreen").GetComponent<SpriteRenderer> ().sprite.name);
		NoErrors ();
	}

	[Theory]
	[InlineData (1, "Lift1(21)")]
	[InlineData (2, "Lift2(7)")]
	[InlineData (3, "Hall3(29)")]
	public void CabinExitFollowsTheFloor (int stage, string exit)
	{
		MainScript.GamePorgress = 30;
		LiftIn1.stageNum = stage;
		Open ("LiftIn1(23)");
		Assert.Equal ("Exit", Host.Text ("TextButton2"));
		Host.Click ("butLift");
		// Pressing the floor the cabin is already on gives text 6, and B1 gives text 2; neither
		// moves it, so Exit leads to that floor's room: 1 to Lift1(21), 2 to Lift2(7), 3 to
		// Hall3(29).
		Host.Click ("A" + stage);
		Assert.Equal ("liftIn: text 6", Host.Text ("Text"));
		Host.Click ("B1");
		Assert.Equal ("liftIn: text 2", Host.Text ("Text"));
		Host.Click ("close");
		Assert.True (Clickable ("butLift"));
		Go ("Button2");
		Assert.Equal (exit, Scene);
		NoErrors ();
	}

	/// <summary>
	/// Only progress 23 with floor 3 crashes: text 12 at 8.6 s, then ActChange with ChooseAct 4 and
	/// the act3ElevatorCrash event. Floor 2 at 23, or floor 3 at 30, is a normal ride that ends
	/// with the doors tappable.
	/// </summary>
	[Theory]
	[InlineData (23, 3, "ActChange")]
	[InlineData (23, 2, "Lift2(7)")]
	[InlineData (30, 3, "Hall3(29)")]
	public void OnlyTheRideToFloor3AtProgress23Crashes (int progress, int floor, string scene)
	{
		MainScript.GamePorgress = progress;
		LiftIn1.stageNum = 1;
		Open ("LiftIn1(23)");
		Host.Click ("butLift");
		Host.Click ("A" + floor);
		Assert.Equal ("liftIn: text 3", Host.Text ("Text"));
		// During the ride the floor buttons and the door are not tappable.
		Assert.False (Clickable ("A1") || Clickable ("openDoor"));
		Host.Run (8.6);
		Assert.Equal (scene == "ActChange" ? "liftIn: text 12" : "liftIn: text 3", Host.Text ("Text"));
		Host.Run (17);
		if (scene == "ActChange") {
			Assert.Equal ("ActChange", Scene);
			Assert.Equal (4, MainScript.ChooseAct);
			Assert.Contains ("Analytics act3ElevatorCrash", Host.Log);
		} else {
			Assert.True (Clickable ("openDoor"));
			Go ("Button2");
			Assert.Equal (scene, Scene);
		}
		NoErrors ();
	}
}
