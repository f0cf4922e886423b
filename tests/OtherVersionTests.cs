/*
 * Registers four room scenes and two plain screens with Host, then each test opens one scene
 * directly and drives it with clicks, timed Host.Run calls and Skip. The tests check the shown
 * text keys, clip names, inventory contents, static counters and which scene loads next. The base
 * GameTest constructor runs first, clearing scenes and resetting statics, so these registrations
 * and any statics a test sets before Open start from launch values every time. Room builds the
 * shared interface around each room's objects, and Hotspots attaches touch scripts whose colliders
 * start switched off.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The screens from another version (the New-Year police episode, subscribe, rateScreen).
/// Nothing in this version loads their scenes: each test loads one by name, as the engine would.
/// </summary>
public class OtherVersionTests : GameTest
{
	/// <summary>
	/// The scene builders registered here only run when a scene of that name is loaded, and they
	/// create objects in the order listed, so a script added later can find what came before it.
	/// </summary>
	public OtherVersionTests ()
	{
		Room ("PoliceLadder(61)", new[] { "dean", "openRoom" }, () => Host.Add<PoliceLadder> ("Script"));
		Room ("Kitchen(62)", new[] { "santa", "santaLaught", "news", "SvetBlack", "bird", "raven", "blood", "shkaf", "plita", "brokenWindow",
			"mishura", "flower", "raka", "lampa", "koffe", "knife", "recorder", "recPlay", "lampBalb", "paperFlip", "mainText", "discText", "blur" }, () => {
			Host.Add<kitchenNY> ("Script");
			// These thirteen hotspots get kitchenNYTouch with their colliders disabled, so they
			// only react once the room script turns them on.
			Hotspots<kitchenNYTouch> ("knife", "lampa", "raka", "flower", "plita", "shkaf", "brokenWindow", "recorder", "blood", "mishura", "santa", "koffe", "news");
		});
		// Only six bathroom hotspots go through Hotspots; news1 and bedroomKey get their touch
		// script with colliders left as made.
		Room ("Bathroom(63)", new[] { "tualet", "shtorka", "news", "news1", "news2", "bachek", "raka", "bedroomKey", "cry", "fon", "curtain",
			"piss", "paperFlip", "mainText", "disc1Text", "disc2Text", "photo2", "blur" }, () => {
			Host.Add<bathroom> ("Script");
			Hotspots<bathroomTouch> ("tualet", "shtorka", "news", "news2", "bachek", "raka");
			Host.Add<bathroomTouch> ("news1");
			Host.Add<bathroomTouch> ("bedroomKey");
		});
		Room ("Bedroom(64)", new[] { "shkaf", "shoroh", "cat", "door", "doorCol", "cloth", "elka", "bed", "lock", "optic", "slide", "catNoise",
			"paperFlip", "mainText", "discText", "news", "scare", "openLock", "blur" }, () => {
			Host.Add<policeBedroom> ("Script");
			Hotspots<policeBedroomTouch> ("doorCol", "cloth", "elka", "bed", "lock", "optic");
			// news is added directly, so its collider keeps its made state, unlike the six
			// hotspots above.
			Host.Add<policeBedroomTouch> ("news");
		});
		// Subscribe is not a Room, so it has no shared interface, inventory or controls: only its
		// own buttons, Black and the script.
		Host.Register ("Subscribe", () => {
			foreach (string name in new[] { "back", "Market", "Social", "Twitter", "ok", "Black" })
				Host.Make (name);
			Host.Add<subscribe> ("Script");
		});
		Host.Register ("RateScreen", () => {
			foreach (string name in new[] { "rateText", "contBut", "rateBut", "ok", "Black" })
				Host.Make (name);
			Host.Add<rateScreen> ("Script");
		});
	}

	/// <summary>Touch scripts on hotspots whose colliders the scene starts off: the room script's first colSwitch turns them on.</summary>
	static void Hotspots<T> (params string[] names) where T : MonoBehaviour, new()
	{
		foreach (string name in names) {
			// Host.Add returns the new component, and every Collider2D on its object is switched
			// off; an object without colliders is left as it is.
			foreach (Collider2D c in Host.Add<T> (name).gameObject.GetComponents<Collider2D> ())
				c.enabled = false;
		}
	}

	[Theory]
	[InlineData ("en_US", "uolter_eng")]
	[InlineData ("ru_RU", "uolter")]
	public void PoliceLadderPlaysTheRecorderByLanguageLineBySkipThenTheKitchen (string language, string clip)
	{
		Open ("PoliceLadder(61)", language);
		// The first recorder line is expected after 4 s; each Skip then waits 5 s and taps the
		// panel to reach the next line.
		Host.Run (4);
		for (int line = 1; line <= 4; line++) {
			// The pattern requires the key "police1: ", one token without spaces, and then exactly
			// the current line number.
			Assert.Matches ("^police1: \\S+ " + line + "$", Host.Text ("Text"));
			Assert.Equal (clip + line, Obj ("dean").GetComponent<AudioSource> ().clip.name);
			Skip ();
		}
		// After the fourth Skip the recorder is silent, and the scene change is timed from there:
		// it is still on the ladder at 3.9 s and in the kitchen at 4.0 s.
		Assert.False (Obj ("dean").GetComponent<AudioSource> ().isPlaying);
		Host.Run (3.9);
		Assert.Equal ("PoliceLadder(61)", Scene);
		Host.Run (0.1);
		Assert.Equal ("Kitchen(62)", Scene);
		NoErrors ();
	}

	[Fact]
	public void KitchenNewspaperAndRecorderBlockTheRoomUntilClosedThenTheBathroom ()
	{
		Open ("Kitchen(62)");
		Assert.Equal ("police2: text 1", Host.Text ("Text"));
		// kitchenNY.santa is static; the GameTest reset puts it back at launch each test, so the 1
		// here comes from the kitchen's own start.
		Assert.Equal (1, kitchenNY.santa);
		Host.Click ("news");
		Assert.Equal ("police2: text 19", Host.Text ("mainText"));
		// While the newspaper is open, a click on the recorder is expected to be refused, and
		// clicking news again closes it and sets kitchNews to 2.
		Assert.False (Host.Click ("recorder"));
		Assert.True (Host.Click ("news"));
		Assert.Equal ("police2: text 21", Host.Text ("Text"));
		Assert.Equal (2, kitchenNY.kitchNews);

		Host.Click ("recorder");
		Assert.Equal ("police2: text 15", Host.Text ("Text"));
		Assert.Equal ("dean_eng1", Obj ("recorder").GetComponent<AudioSource> ().clip.name);
		Assert.False (Host.Click ("knife"));
		// The recorder lines come in the order 16, 22, 17, not in numeric order, and the knife
		// stays blocked until the last one.
		foreach (int line in new[] { 16, 22, 17 }) {
			Skip ();
			Assert.Equal ("police2: text " + line, Host.Text ("Text"));
		}
		Host.Click ("knife");
		Assert.Equal ("police2: text 14", Host.Text ("Text"));

		// Button3 leads to the bathroom after the 0.5 s fade.
		Host.Click ("Button3");
		Host.Run (0.5);
		Assert.Equal ("Bathroom(63)", Scene);
		NoErrors ();
	}

	[Fact]
	public void BathroomGivesTheKeyAfterTheToiletAndTheCurtainThenBackToTheKitchen ()
	{
		Open ("Bathroom(63)");
		Assert.Equal ("police3: text 1", Host.Text ("Text"));
		Host.Click ("tualet");
		// After the toilet, the next line is expected only once 7 s have passed.
		Host.Run (7);
		Assert.Equal ("police3: text 4", Host.Text ("Text"));
		Host.Click ("shtorka");
		Assert.Equal (1, bathroom.bathNews);
		// The curtain works once: bathNews becomes 1 and a second click is refused.
		Assert.False (Host.Click ("shtorka"));
		Host.Click ("bachek");
		// The flush plays the key's Animation without a clip name, which is recorded as an empty
		// string.
		Assert.Equal (new[] { "" }, Obj ("bedroomKey").GetComponent<Animation> ().played);
		Assert.False (Host.Click ("tualet"));
		Host.Click ("bedroomKey");
		Assert.Equal (new[] { "ic_keyLadder" }, Items);
		Assert.Equal ("police3: text 5", Host.Text ("Text"));
		Assert.Equal (2, bathroom.bedroomKey);

		Host.Click ("Button2");
		Host.Run (0.5);
		Assert.Equal ("Kitchen(62)", Scene);
		NoErrors ();
	}

	[Fact]
	public void BedroomLockTakesTheKeyItsNoteEndsTheEpisodeInSubscribe ()
	{
		// These lines preset what the bathroom would leave behind (the key in slot 1, bedroomKey
		// at 2) after the reset and before the scene opens.
		inventory.invList.Add (new invBase (1, "ic_keyLadder"));
		bathroom.bedroomKey = 2;
		Open ("Bedroom(64)");
		Assert.Equal ("police4: text 1", Host.Text ("Text"));
		Host.Click ("inv1");
		// Using the selected key on the lock takes it from the inventory; a second lock click
		// opens the note in mainText.
		Host.Click ("lock");
		Assert.Empty (Items);
		Assert.Equal ("police4: text 7", Host.Text ("Text"));
		Host.Click ("lock");
		Assert.Equal ("police4: text 11", Host.Text ("mainText"));
		Host.Click ("news");
		Assert.Equal ("police4: text 6", Host.Text ("Text"));
		Skip ();
		Assert.Equal ("police4: text 14", Host.Text ("Text"));
		Skip ();
		// Text 14 is the last line; 2 s after its Skip the episode hands over to Subscribe.
		Host.Run (2);
		Assert.Equal ("Subscribe", Scene);
		NoErrors ();
	}

	[Fact]
	public void SubscribeLogsItsAddressesAndGoesBackToMain ()
	{
		Open ("Subscribe");
		Assert.Equal ("Exit", Host.Text ("back"));
		foreach (string button in new[] { "Market", "Social", "Twitter" })
			Host.Click (button);
		Assert.Equal (new[] { "play.google.com", "facebook.com", "twitter.com" },
			Host.Log.Where (l => l.StartsWith ("OpenURL ")).Select (l => new System.Uri (l.Substring (8)).Host.Replace ("www.", "")));
		Host.Click ("back");
		Host.Run (0.5);
		Assert.Equal ("Main", Scene);
		NoErrors ();
	}

	[Fact]
	public void RateScreenOpensTheStoreAndContinuesToTheActCard ()
	{
		Open ("RateScreen");
		// The prefs file is deleted for each test, so the stored 1 can only come from opening this
		// screen.
		Assert.Equal (1, PlayerPrefs.GetInt ("rateGame"));
		Assert.Equal ("rateScreen: text 1", Host.Text ("rateText"));
		Assert.Equal ("Rate", Host.Text ("rateBut"));
		Host.Click ("rateBut");
		// The rate button is expected to log two analytics events and then the store address, in
		// exactly that order; the filter drops every other log line.
		Assert.Equal (new[] { "Analytics SawRateGame", "Analytics rateGame", "OpenURL https://play.google.com/store/apps/details?id=com.example.adventure" },
			Host.Log.Where (l => l.StartsWith ("Analytics") || l.StartsWith ("OpenURL")));
		Host.Click ("contBut");
		Host.Run (0.5);
		Assert.Equal ("ActChange", Scene);
		NoErrors ();
	}
}
