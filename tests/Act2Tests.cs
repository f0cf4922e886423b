// Act 2, the car (progress 9 to 19): CarIn(11), CarInStop(12) with the engine game and the
// purchase check, and CarBack(15) in its act-2 band.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Builds the three car scenes before every test; statics such as MainScript.fullGame and
/// butCarBack.brokLight are set before Open to pick the branch under test.
/// </summary>
public class Act2Tests : GameTest
{
	public Act2Tests ()
	{
		Room ("CarIn(11)", new[] { "leftHand", "recorder", "dean", "carStop" }, () => Host.Add<butCarIn> ("Script"));
		Room ("CarInStop(12)", new[] { "carStop", "startEngine", "buildup", "gameText", "bearHead", "scream", "endEngine", "goAway",
			"gameGood", "gameBed", "rightHand", "steps", "rawr1", "rawr2", "rawr3", "DeadScane", "Continue", "Exit" }, () => {
			// The target is a prefab that the engine game instantiates, seen by the tests as
			// target(Clone); butCarInStop gets it through gamePref.
			GameObject target = Host.Prefab ("target");
			target.AddComponent<runGame> ();
			Host.Add<butCarInStop> ("Script").gamePref = target;
			// screamerSounds sits on Screamer and answers the roar messages that the twelve-hit
			// test sends by hand.
			Host.Add<screamerSounds> ("Screamer");
			foreach (string name in new[] { "carBroken", "weel", "key" })
				Host.Add<butCarInStopTouch> (name);
		});
		Room ("CarBack(15)", new[] { "RainPrefab2D", "face", "scane", "brokenLight", "openTrunk", "scare", "blur" }, () => {
			Host.Add<butCarBack> ("Script");
			foreach (string name in new[] { "health", "shina", "light", "light2", "trunk", "tryapka", "crowbar" })
				Host.Add<butCarBackTouch> (name);
			// Everything in the trunk starts hidden and not tappable.
			Off ("health", "shina", "light", "light2", "tryapka", "crowbar");
			// The trunk keeps its collider, so it is the one thing tappable at first; only its
			// sprite is off until it is tapped.
			Host.Make ("trunk").GetComponent<SpriteRenderer> ().enabled = false;
		});
	}

	/// <summary>An object as the scene holds it before use: hidden and not tappable.</summary>
	internal static void Off (params string[] names)
	{
		foreach (string name in names) {
			GameObject go = Host.Make (name);
			// Every Collider2D is switched off, whatever its shape, unlike Act1Tests' Hidden.
			foreach (Collider2D c in go.GetComponents<Collider2D> ())
				c.enabled = false;
			go.GetComponent<SpriteRenderer> ().enabled = false;
		}
	}



	[Theory]
	[InlineData ("en_US", "dean_eng")]
	[InlineData ("ru_RU", "dean")]
	public void CarInPlaysTheSixLinesThenStopsTheCar (string language, string clip)
	{
		MainScript.GamePorgress = 9;
		Open ("CarIn(11)", language);
		Host.Run (7);
		Assert.True (Sound ("recorder").isPlaying);
		// Clip names are the prefix plus the line number: en_US gives dean_eng1 to dean_eng6,
		// ru_RU dean1 to dean6, and the shown text ends with the same number.
		Assert.Equal (clip + "1", Sound ("dean").clip.name);
		Assert.EndsWith (" 1", Host.Text ("Text"));
		for (int step = 2; step <= 6; step++) {
			Skip ();
			Assert.Equal (clip + step, Sound ("dean").clip.name);
			Assert.EndsWith (" " + step, Host.Text ("Text"));
		}
		// A seventh Skip ends the recording: the voice stops, and four seconds later the car has
		// stopped in CarInStop(12).
		Skip ();
		Assert.False (Sound ("dean").isPlaying);
		Host.Run (4);
		Assert.Equal ("CarInStop(12)", Scene);
		NoErrors ();
	}

	[Fact]
	public void CarInStopFirstArrivalSetsTenAndItsButtonLeadsOut ()
	{
		MainScript.GamePorgress = 9;
		Open ("CarInStop(12)");
		// The first arrival moves progress from 9 to 10.
		Assert.Equal (10, MainScript.GamePorgress);
		Assert.True (Sound ("carStop").isPlaying);
		Assert.Equal ("detective1: text 7", Host.Text ("Text"));
		Assert.Equal ("detective1: button 1", Host.Text ("TextButton3"));
		Host.Click ("carBroken");
		Assert.Equal ("detective1: text 8", Host.Text ("Text"));
		Host.Click ("Button3");
		Host.Run (0.5);
		Assert.Equal ("CarOut(13)", Scene);
		NoErrors ();
	}

	/// <summary>Opens CarInStop with the diary and turns the key.</summary>
	static void TurnKey ()
	{
		MainScript.GamePorgress = 10;
		inventory.invList.Add (new invBase (1, "ic_diary"));
		Open ("CarInStop(12)");
		Host.Click ("key");
		// keyRotate is sent to the key by hand, in place of the key's turning clip, and the engine
		// game follows.
		Host.Send ("key", "keyRotate");
	}

	/// <summary>Plays the engine game to its result, tapping the first targets; returns the targets seen.</summary>
	static int PlayEngine (int hits)
	{
		var seen = new HashSet<GameObject> ();
		// Runs in 0.05 s steps until gameText is destroyed, the sign that the game has ended.
		while (Obj ("gameText") != null) {
			Host.Run (0.05);
			GameObject target = Obj ("target(Clone)");
			// Each new clone is counted once in seen; because && stops early, hits is used up only
			// by a new target, so PlayEngine (10) against twelve targets taps the first ten, lets
			// two go and returns 12.
			if (target != null && seen.Add (target) && hits-- > 0)
				Host.Click ("target(Clone)");
		}
		return seen.Count;
	}

	[Theory]
	[InlineData (1, "ActChange")]
	[InlineData (0, "BuyScreen")]
	public void TwelveHitsEscapeToActThreeOrTheBuyScreen (int fullGame, string next)
	{
		MainScript.fullGame = fullGame;
		TurnKey ();
		// Twelve targets appear in all, and tapping each brings butCarInStop.count to 12.
		Assert.Equal (12, PlayEngine (12));
		Assert.Equal (12, butCarInStop.count);
		for (int i = 1; i <= 3; i++) {
			// Each roar plays the next of rawr1 to rawr3.
			Host.Send ("Screamer", "roar");
			Assert.True (Sound ("rawr" + i).isPlaying);
		}
		Assert.True (Sound ("endEngine").isPlaying);
		Host.Run (2);
		// Two seconds after the win progress is 19; ten more bring the next scene. With fullGame 1
		// it is ActChange with ChooseAct 3 and savedLevel 0; with fullGame 0 it is BuyScreen, with
		// ChooseAct left at 0.
		Assert.Equal (19, MainScript.GamePorgress);
		Host.Run (10);
		Assert.Equal (next, Scene);
		Assert.Equal (fullGame == 1 ? 3 : 0, MainScript.ChooseAct);
		Assert.Equal (fullGame == 1 ? 0 : 59, PlayerPrefs.GetInt ("savedLevel"));
		NoErrors ();
	}

	/// <summary>
	/// Eleven hits is the least that wins: turning the key set progress 18, a win raises it to 19
	/// and plays endEngine, while ten hits leave 18, play the scream and start deadOn.
	/// </summary>
	[Theory]
	[InlineData (11, true)]
	[InlineData (10, false)]
	public void ElevenHitsWinAndTenAreDeath (int hits, bool win)
	{
		TurnKey ();
		PlayEngine (hits);
		Assert.True (Sound ("gameBed").isPlaying);
		Assert.Equal (win, Sound ("endEngine").isPlaying);
		Assert.Equal (!win, Sound ("scream").isPlaying);
		Host.Run (2);
		Assert.Equal (win ? 19 : 18, MainScript.GamePorgress);
		Assert.Equal (!win, Obj ("DeadScane").GetComponent<Animation> ().played.Contains ("deadOn"));
		NoErrors ();
	}

	[Fact]
	public void AfterALostGameAndContinueTheNextGameCountsFromZero ()
	{
		TurnKey ();
		// savePosition is sent to Loading before the game, so Continue after the loss reopens
		// CarInStop with the diary in the inventory.
		Host.Send ("Loading", "savePosition");
		PlayEngine (10);
		Host.Run (8);
		Host.Click ("Continue");
		Host.Run (0.5);
		Assert.Equal ("CarInStop(12)", Scene);
		Assert.Equal (new[] { "ic_diary" }, Items);
		Host.Click ("key");
		Host.Send ("key", "keyRotate");
		PlayEngine (1);
		// One hit in the new game gives count 1, so the hits of the lost game are not carried
		// over; one hit loses, leaving progress at 18.
		Assert.Equal (1, butCarInStop.count);
		Host.Run (2);
		Assert.Equal (18, MainScript.GamePorgress);
		NoErrors ();
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void TheKeyStartsTheEngineOnlyWithTheDiary (bool diary)
	{
		MainScript.GamePorgress = 10;
		if (diary)
			inventory.invList.Add (new invBase (1, "ic_diary"));
		Open ("CarInStop(12)");
		Host.Click ("key");
		// With the diary the key turns and progress jumps from 10 to 18; without it the key plays
		// no clip, carBroken stays tappable and text 9 is shown.
		Assert.Equal (diary ? 18 : 10, MainScript.GamePorgress);
		Assert.Equal (diary, Obj ("key").GetComponent<Animation> ().played.Count > 0);
		Assert.Equal (!diary, Obj ("carBroken").GetComponent<BoxCollider2D> ().enabled);
		if (!diary)
			Assert.Equal ("detective1: text 9", Host.Text ("Text"));
		NoErrors ();
	}

	[Fact]
	public void CarBackTrunkRagAndCrowbarThenTheCrowbarBreaksBothLights ()
	{
		MainScript.GamePorgress = 10;
		Open ("CarBack(15)");
		// At progress 10 the face is absent and scane present on opening.
		Assert.Null (Obj ("face"));
		Assert.NotNull (Obj ("scane"));
		Assert.Equal ("detective1: text 32", Host.Text ("Text"));
		// Click returns false here: health starts with its colliders off, so only the trunk
		// responds.
		Assert.False (Host.Click ("health"));
		Host.Click ("trunk");
		Assert.Equal (11, MainScript.GamePorgress);
		Assert.True (Obj ("trunk").GetComponent<SpriteRenderer> ().enabled);
		Host.Click ("health");
		Assert.Equal ("detective1: text 33", Host.Text ("Text"));
		Host.Click ("tryapka");
		Assert.Equal ("detective1: text 35", Host.Text ("Text"));
		Host.Click ("tryapka");
		Assert.Equal (12, MainScript.GamePorgress);
		Assert.Null (Obj ("tryapka"));
		Host.Click ("crowbar");
		Assert.Equal (13, MainScript.GamePorgress);
		// An immediate second tap on the crowbar is refused; after one second it is taken, at
		// progress 14.
		Assert.False (Host.Click ("crowbar"));
		Host.Run (1);
		Host.Click ("crowbar");
		Assert.Equal (14, MainScript.GamePorgress);
		Assert.Equal (new[] { "ic_crowbar" }, Items);
		// Tapping inv1 selects the crowbar before the lights are struck.
		Host.Click ("inv1");
		Host.Click ("light");
		// brokLight adds 1 for light and 2 for light2: breaking light gives 1, then light2 makes
		// 3. The theory below reads the same values back: 1 shows light, 2 light2, 3 both.
		Assert.Equal (1, butCarBack.brokLight);
		Assert.Equal ("detective1: text 37", Host.Text ("Text"));
		Host.Click ("light2");
		Assert.Equal (3, butCarBack.brokLight);
		Assert.Equal ("detective1: text 38", Host.Text ("Text"));
		Assert.True (Obj ("light2").GetComponent<SpriteRenderer> ().enabled);
		Host.Click ("Button3");
		Host.Run (0.5);
		Assert.Equal ("CarOut(13)", Scene);
		NoErrors ();
	}

	[Theory]
	[InlineData (1, true, false)]
	[InlineData (2, false, true)]
	[InlineData (3, true, true)]
	public void CarBackShowsTheBrokenLightsAndOnReturnTheCrowbar (int broken, bool light, bool light2)
	{
		butCarBack.brokLight = broken;
		MainScript.GamePorgress = 12;
		Open ("CarBack(15)");
		Assert.Equal (light, Obj ("light").GetComponent<SpriteRenderer> ().enabled);
		Assert.Equal (light2, Obj ("light2").GetComponent<SpriteRenderer> ().enabled);
		// On this return the rain object is gone, and the crowbar is tappable at once, moving
		// progress from 12 to 13.
		Assert.Null (Obj ("RainPrefab2D"));
		Assert.True (Host.Click ("crowbar"));
		Assert.Equal (13, MainScript.GamePorgress);
		NoErrors ();
	}
}
