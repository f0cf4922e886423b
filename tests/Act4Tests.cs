// Act 4, the detective's house (progress 23 to 26): DetLadder(24), Kitchen(25), Bedroom(26), Toilet(27).
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Act4Tests : GameTest
{
	/// <summary>
	/// Registers the act's four rooms: each has a scene name, the object names created for it and a
	/// setup callback that attaches the room's scripts. The tests below open the rooms by these
	/// names.
	/// </summary>
	public Act4Tests ()
	{
		Room ("DetLadder(24)", new[] { "recorder", "dean", "openRoom" }, () => Host.Add<DetLadder> ("Script"));
		Room ("Kitchen(25)", new[] { "coffeLoop", "par", "par2", "BookCanvas", "bookTextLeft", "bookTextRight", "norman", "coffeBut",
			"pageFlip", "Light", "whisper", "lamp", "goAway", "closeOff" }, () => {
			Host.Add<kitchen> ("Script");
			// Each tappable object gets its own kitchenTouch component, and the object's name is
			// the key the tests click by.
			foreach (string name in new[] { "beer", "lampa", "raka", "flower", "closeWindow", "openWindow", "plita", "shkaf", "recorder", "book", "koffe", "bookOpen" })
				Host.Add<kitchenTouch> (name);
			// The two windows and the open book start switched off. Later tests assert which
			// window becomes tappable, so this starting state matters.
			Act2Tests.Off ("closeWindow", "openWindow", "bookOpen");
			// Both book pages start with their Text disabled.
			Host.Make ("bookTextLeft").GetComponent<Text> ().enabled = false;
			Host.Make ("bookTextRight").GetComponent<Text> ().enabled = false;
		});
		Room ("Bedroom(26)", new[] { "Light", "blur", "svet", "shkaf", "scare", "slide", "clothing", "window", "screamer" }, () => {
			Host.Add<bedroom> ("Script");
			foreach (string name in new[] { "bed", "door", "door2", "mask", "cloth", "cloth2" })
				Host.Add<bedroomTouch> (name);
			// All six touch objects start off, which is why the bedroom test finds "door" not
			// tappable on entry.
			Act2Tests.Off ("bed", "door", "door2", "mask", "cloth", "cloth2");
		});
		Room ("Toilet(27)", new[] { "cat", "fon", "curtain", "catScreamer", "piss", "flush", "spot", "mirror", "washup", "screamer", "washHands" }, () => {
			Host.Add<toilet> ("Script");
			foreach (string name in new[] { "tualet", "shtorka", "raka", "close" })
				Host.Add<toiletTouch> (name);
			// Spot and mirror start off as well, because the toilet test later checks their
			// SpriteRenderer state.
			Act2Tests.Off ("tualet", "shtorka", "raka", "close", "spot", "mirror");
		});
	}


	/// <summary>
	/// The theory runs once per language, and the expected clip prefix carries the language:
	/// "dean_eng" for en_US, "dean" for ru_RU.
	/// </summary>
	[Theory]
	[InlineData ("en_US", "dean_eng")]
	[InlineData ("ru_RU", "dean")]
	public void DetLadderPlaysThreeLinesThenOpensTheKitchen (string language, string clip)
	{
		MainScript.GamePorgress = 23;
		Open ("DetLadder(24)", language);
		// After 4 seconds the first line plays, with clip suffix 7 (for example "dean_eng7") and
		// text ending in " 1".
		Host.Run (4);
		Assert.Equal (clip + "7", Sound ("dean").clip.name);
		Assert.EndsWith (" 1", Host.Text ("Text"));
		// Each later line needs a 5 second wait and then a tap on TextPanel. Step 2 expects clip
		// suffix 8 (2 + 6) and step 3 expects suffix 9.
		for (int step = 2; step <= 3; step++) {
			Host.Run (5);
			Host.Click ("TextPanel");
			Assert.Equal (clip + (step + 6), Sound ("dean").clip.name);
			Assert.EndsWith (" " + step, Host.Text ("Text"));
		}
		// A fourth tap ends the dialogue: the sound stops, and 4 seconds later the kitchen scene
		// loads.
		Host.Run (5);
		Host.Click ("TextPanel");
		Assert.False (Sound ("dean").isPlaying);
		Host.Run (4);
		Assert.Equal ("Kitchen(25)", Scene);
		NoErrors ();
	}

	[Fact]
	public void KitchenBookHintSetsTwentyFourAndTheCoffeeStarts ()
	{
		// At progress 23 the kitchen opens with text 4 and two buttons, before any hint has been
		// read.
		MainScript.GamePorgress = 23;
		Open ("Kitchen(25)");
		Assert.Equal ("detective2: text 4", Host.Text ("Text"));
		Assert.Equal ("detective2: button 1", Host.Text ("TextButton3"));
		Assert.Equal ("detective2: button 2", Host.Text ("TextButton4"));
		Host.Click ("beer");
		Assert.Equal ("detective2: text 6", Host.Text ("Text"));
		Host.Click ("koffe");
		Assert.Equal ("detective2: text 20", Host.Text ("Text"));
		// Reading the book shows text 15 and disables the beer's collider.
		Host.Click ("book");
		Assert.Equal ("detective2: text 15", Host.Text ("Text"));
		Assert.False (Obj ("beer").GetComponent<BoxCollider2D> ().enabled);
		// Opening the book is the step that moves progress from 23 to 24.
		Host.Click ("bookOpen");
		Assert.Equal (24, MainScript.GamePorgress);
		Assert.Equal ("detective2: text 26", Host.Text ("Text"));
		// Only after that hint does the coffee tap set koffeStart to 1 and start the loop sound.
		// The earlier tap only showed text 20.
		Host.Click ("koffe");
		Assert.Equal (1, kitchen.koffeStart);
		Assert.Equal ("detective2: text 21", Host.Text ("Text"));
		Assert.True (Sound ("coffeLoop").isPlaying);
		// Button4 leaves for the bedroom after half a second.
		Host.Click ("Button4");
		Host.Run (0.5);
		Assert.Equal ("Bedroom(26)", Scene);
		NoErrors ();
	}

	/// <summary>
	/// The rows are clothing, sink, window to tap, book hint and coffee text. Only clothing 4 with
	/// sink 1 gives coffee text 24. For row (0, 1) the player is undressed, so closeWindow is
	/// tappable, the hint is 15, coffee gives text 22 and progress stays 24.
	/// </summary>
	[Theory]
	[InlineData (0, 1, "closeWindow", 15, 22)]
	[InlineData (4, 0, "openWindow", 16, 23)]
	[InlineData (4, 1, "openWindow", 17, 24)]
	public void TheCoffeeFinishesOnlyWhenDressedAndWashed (int clothing, int sink, string window, int hint, int coffee)
	{
		MainScript.GamePorgress = 24;
		kitchen.koffeStart = 1;
		bedroom.clothing = clothing;
		toilet.rakovina = sink;
		Open ("Kitchen(25)");
		// The opening text already shows whether both conditions are met: text 5 when they are,
		// text 4 when they are not.
		Assert.Equal (coffee == 24 ? "detective2: text 5" : "detective2: text 4", Host.Text ("Text"));
		Assert.True (Host.Click (window));
		Host.Click ("book");
		Assert.Equal ("detective2: text " + hint, Host.Text ("Text"));
		Host.Click ("bookOpen");
		Host.Click ("koffe");
		Assert.Equal ("detective2: text " + coffee, Host.Text ("Text"));
		// In the finished row progress moves from 24 to 25, koffeStart becomes 2 and the loop
		// stops. Otherwise the loop keeps playing.
		Assert.Equal (coffee == 24 ? 25 : 24, MainScript.GamePorgress);
		Assert.Equal (coffee == 24 ? 2 : 1, kitchen.koffeStart);
		Assert.Equal (coffee != 24, Sound ("coffeLoop").isPlaying);
		NoErrors ();
	}

	/// <summary>
	/// The rows are button, expected wantSleep and delay. Button 1 gives wantSleep 0 with the act
	/// change after 5 seconds, and button 2 gives wantSleep 1 after 10 seconds.
	/// </summary>
	[Theory]
	[InlineData (1, 0, 5)]
	[InlineData (2, 1, 10)]
	public void TheDiaryEndsTheActByEitherButton (int button, int sleep, int seconds)
	{
		MainScript.GamePorgress = 25;
		kitchen.koffeStart = 2;
		bedroom.clothing = 4;
		toilet.rakovina = 1;
		Open ("Kitchen(25)");
		Host.Click ("book");
		Assert.Equal ("norman_eng1", Sound ("norman").clip.name);
		Assert.Equal ("detective2: text 18", Host.Text ("bookTextLeft"));
		Assert.Equal ("detective2: text 19", Host.Text ("bookTextRight"));
		// Pages 2 to 4 each play "norman_eng" plus the page number and show left text 2 × page +
		// 23: page 2 gives text 27, page 3 gives 29 and page 4 gives 31.
		for (int page = 2; page <= 4; page++) {
			Host.Click ("bookOpen");
			Assert.Equal ("norman_eng" + page, Sound ("norman").clip.name);
			Assert.Equal ("detective2: text " + (2 * page + 23), Host.Text ("bookTextLeft"));
		}
		// The last page leaves the right side empty.
		Assert.Equal ("", Host.Text ("bookTextRight"));
		// A fifth bookOpen closes the diary, sets progress to 26 and offers the two ending
		// buttons.
		Host.Click ("bookOpen");
		Assert.Equal (26, MainScript.GamePorgress);
		Assert.Equal ("detective2: text 32", Host.Text ("Text"));
		Assert.Equal ("detective2: button 3", Host.Text ("TextButton1"));
		Assert.Equal ("detective2: button 4", Host.Text ("TextButton2"));
		Host.Click ("Button" + button);
		// Both buttons choose act 5; only wantSleep differs between them.
		Assert.Equal (5, MainScript.ChooseAct);
		Assert.Equal (sleep, Road.wantSleep);
		// 0.1 seconds before the delay ends the scene is still the kitchen, which pins the exact
		// timing. For button 1, at 4.9 seconds it is still Kitchen(25) and at 5.0 it is ActChange.
		Host.Run (seconds - 0.1);
		Assert.Equal ("Kitchen(25)", Scene);
		Host.Run (0.1);
		Assert.Equal ("ActChange", Scene);
		NoErrors ();
	}

	[Fact]
	public void BedroomLightWardrobeClothesAndDressing ()
	{
		// With clothing at its starting value the room shows text 33 and the door cannot be tapped
		// yet.
		Open ("Bedroom(26)");
		Assert.Equal ("detective2: text 33", Host.Text ("Text"));
		Assert.False (Host.Click ("door"));
		// Button4 moves clothing from 0 to 1, shows text 36 and plays the screamer.
		Host.Click ("Button4");
		Assert.Equal (1, bedroom.clothing);
		Assert.Equal ("detective2: text 36", Host.Text ("Text"));
		Assert.True (Sound ("screamer").isPlaying);
		// Clothing only advances in this order: door (2), then cloth2 (3), then cloth (4). Tapping
		// cloth before cloth2 is refused, and cloth2 is destroyed when taken.
		Host.Click ("door");
		Assert.Equal (2, bedroom.clothing);
		Assert.Equal ("detective2: text 38", Host.Text ("Text"));
		Assert.False (Host.Click ("cloth"));
		Host.Click ("cloth2");
		Assert.Equal (3, bedroom.clothing);
		Assert.Null (Obj ("cloth2"));
		Host.Click ("cloth");
		Assert.Equal (4, bedroom.clothing);
		// Dressing plays out on timers: text 41 after 7 seconds, then text 42 after 3 more.
		Host.Run (7);
		Assert.Equal ("detective2: text 41", Host.Text ("Text"));
		Host.Run (3);
		Assert.Equal ("detective2: text 42", Host.Text ("Text"));
		Host.Click ("Button3");
		Host.Run (0.5);
		Assert.Equal ("Kitchen(25)", Scene);
		// Back in the kitchen with clothing 4, openWindow is the window that can be tapped.
		Assert.True (Host.Click ("openWindow"));
		NoErrors ();
	}

	/// <summary>
	/// Each clothing value maps to an opening text and the one object that can be tapped: 1 gives
	/// text 35 and the door, while 2 and 3 give text 34. The light is gone in every row, and cloth2
	/// is missing only at 3.
	/// </summary>
	[Theory]
	[InlineData (1, "detective2: text 35", "door")]
	[InlineData (2, "detective2: text 34", "cloth2")]
	[InlineData (3, "detective2: text 34", "cloth")]
	public void BedroomOpensInTheStateOfTheClothing (int clothing, string text, string tappable)
	{
		bedroom.clothing = clothing;
		Open ("Bedroom(26)");
		Assert.Equal (text, Host.Text ("Text"));
		Assert.Null (Obj ("Light"));
		Assert.Equal (clothing == 3, Obj ("cloth2") == null);
		Assert.True (Host.Click (tappable));
		NoErrors ();
	}

	[Fact]
	public void ToiletBlackoutCatAndTheSinksTwoButtons ()
	{
		Open ("Toilet(27)");
		Assert.Equal ("detective2: text 43", Host.Text ("Text"));
		Host.Click ("tualet");
		Assert.True (Sound ("piss").isPlaying);
		// While the piss sound plays the curtain refuses taps. 7 seconds later text 47 appears.
		Assert.False (Host.Click ("shtorka"));
		Host.Run (7);
		Assert.Equal ("detective2: text 47", Host.Text ("Text"));
		Host.Click ("tualet");
		Assert.Equal ("detective2: text 44", Host.Text ("Text"));
		// The curtain sets catScream to 1, and one second later text 48 shows and the cat is
		// destroyed.
		Host.Click ("shtorka");
		Assert.Equal (1, toilet.catScream);
		Host.Run (1);
		Assert.Equal ("detective2: text 48", Host.Text ("Text"));
		Assert.Null (Obj ("cat"));
		Host.Click ("raka");
		Assert.Equal ("detective2: text 46", Host.Text ("Text"));
		Assert.Equal ("detective2: button 7", Host.Text ("TextButton5"));
		Assert.Equal ("detective2: button 8", Host.Text ("TextButton6"));
		// Each Button5 wash increments washup. The spot is visible before the second wash, and
		// that wash ends in the screamer with text 50.
		Host.Click ("Button5");
		Assert.Equal (1, toilet.washup);
		Host.Run (3);
		Assert.Equal ("detective2: text 49", Host.Text ("Text"));
		Host.Click ("close");
		Host.Click ("raka");
		Assert.True (Obj ("spot").GetComponent<SpriteRenderer> ().enabled);
		Host.Click ("Button5");
		Assert.Equal (2, toilet.washup);
		Host.Run (3);
		Assert.True (Sound ("screamer").isPlaying);
		Assert.Equal ("detective2: text 50", Host.Text ("Text"));
		// Button6 sets rakovina to 1, which is the sink value the kitchen coffee test needs.
		Host.Click ("Button6");
		Assert.Equal (1, toilet.rakovina);
		Assert.Equal ("detective2: text 51", Host.Text ("Text"));
		Host.Run (2);
		// Closing resets the sink view to text 43 with both the mirror and the spot hidden.
		Host.Click ("close");
		Assert.Equal ("detective2: text 43", Host.Text ("Text"));
		Assert.False (Obj ("mirror").GetComponent<SpriteRenderer> ().enabled || Obj ("spot").GetComponent<SpriteRenderer> ().enabled);
		// After leaving by Button2 and returning by Button3, the cat is still absent and the
		// curtain still cannot be tapped.
		Host.Click ("Button2");
		Host.Run (0.5);
		Host.Click ("Button3");
		Host.Run (0.5);
		Assert.Equal ("Toilet(27)", Scene);
		Assert.Null (Obj ("cat"));
		Assert.False (Host.Click ("shtorka"));
		NoErrors ();
	}
}
