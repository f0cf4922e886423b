// The main menu (MainScript, LocalizationManager, actPanel) through the example's Main scene.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
	/// <summary>
	/// Reports whether the named object's audio source is playing.
	/// </summary>
	static bool Playing (string name) { return Obj (name).GetComponent<AudioSource> ().isPlaying; }

	/// <summary>
	/// Returns the name of the named image's sprite, or null when the image has none.
	/// </summary>
	static string Sprite (string name) { Sprite s = Obj (name).GetComponent<Image> ().sprite; return s == null ? null : s.name; }

	/// <summary>
	/// On first start, Russian, Ukrainian and Belarusian cultures map to index 1, German maps to 3,
	/// and any other culture falls back to 2. The index is written to prefs.
	/// </summary>
	[Theory]
	[InlineData ("ru-RU", 1, "Новая игра")]
	[InlineData ("uk-UA", 1, "Новая игра")]
	[InlineData ("be-BY", 1, "Новая игра")]
	[InlineData ("de-DE", 3, "Neues Spiel")]
	[InlineData ("pt-BR", 2, "New game")]
	[InlineData ("fr-FR", 2, "New game")]
	public void FirstStartPicksTheLanguageFromTheMachine (string culture, int index, string newGame)
	{
		CultureInfo.CurrentUICulture = new CultureInfo (culture);
		Host.LoadFirst ("Main");

		Assert.Equal (newGame, Host.Text ("NewGame"));
		Assert.Equal (index, PlayerPrefs.GetInt ("langIndex"));
		// Only a first start plays the default animation, named by an empty string, once on both
		// Canvas and Fon.
		Assert.Equal (new[] { "" }, Obj ("Canvas").GetComponent<Animation> ().played);
		Assert.Equal (new[] { "" }, Obj ("Fon").GetComponent<Animation> ().played);
		NoErrors ();
	}

	[Theory]
	[InlineData (1, 1, "Новая игра")]
	[InlineData (7, 2, "New game")]
	public void LaterStartReadsTheSavedIndexOverTheMachine (int stored, int index, string newGame)
	{
		CultureInfo.CurrentUICulture = new CultureInfo ("de-DE");
		PlayerPrefs.SetInt ("langIndex", stored);
		Host.LoadFirst ("Main");

		Assert.Equal (newGame, Host.Text ("NewGame"));
		Assert.Equal (index, PlayerPrefs.GetInt ("langIndex"));
		Assert.Empty (Obj ("Canvas").GetComponent<Animation> ().played);
		Assert.Empty (Obj ("Fon").GetComponent<Animation> ().played);
		NoErrors ();
	}

	[Fact]
	public void LanguageButtonCyclesWrapsAndIsKeptForTheNextStart ()
	{
		Host.LoadFirst ("Main");
		Assert.Equal ("fb", Sprite ("Social"));

		// The language button cycles the index 2, 3, 1. The last click wraps from 3 to 1, the
		// Social icon follows the language, and the index survives a restart.
		Host.Click ("Settings");
		Assert.Equal (new[] { "NewGame: Neues Spiel", "Episods: Episoden", "Settings: Sprache", "Exit: Beenden" }, Host.VisibleTexts ());
		Assert.Equal (3, PlayerPrefs.GetInt ("langIndex"));

		Host.Click ("Settings");
		Assert.Equal (new[] { "NewGame: Новая игра", "Episods: Эпизоды", "Settings: Язык", "Exit: Выход" }, Host.VisibleTexts ());
		Assert.Equal ("vk", Sprite ("Social"));
		Host.Click ("Social");
		Assert.Contains ("OpenURL https://vk.com/example_game", Host.Log);

		Restart ();
		Host.LoadFirst ("Main");
		Assert.Equal ("Новая игра", Host.Text ("NewGame"));
		Host.Click ("Settings");
		Assert.Equal ("New game", Host.Text ("NewGame"));
		Assert.Equal (2, PlayerPrefs.GetInt ("langIndex"));
		NoErrors ();
	}

	[Fact]
	public void MarketSocialAndTwitterOpenTheirAddresses ()
	{
		Host.LoadFirst ("Main");
		Host.Click ("Market");
		Host.Click ("Social");
		Host.Click ("Twitter");

		Assert.Equal (new[] {
			"OpenURL https://play.google.com/store/apps/details?id=YOUR_APP_ID",
			"OpenURL https://www.facebook.com/example_game/",
			"OpenURL https://twitter.com/example_game"
		}, Host.Log.Where (l => l.StartsWith ("OpenURL")));
		NoErrors ();
	}

	[Fact]
	public void NewGameFadesThenOpensActOne ()
	{
		Host.LoadFirst ("Main");
		Assert.Equal ("New game", Host.Text ("NewGame"));

		Host.Click ("NewGame");
		// During the fade, a click on Exit does not quit. Main is still open at 0.45 seconds and
		// ActChange has loaded by 0.55, with act 1 chosen.
		Host.Click ("Exit");
		Assert.False (Host.QuitRequested);
		Assert.Equal (new[] { "ScaneOut" }, Obj ("Black").GetComponent<Animation> ().played);
		Host.Run (0.45);
		Assert.Equal ("Main", Scene);
		Host.Run (0.1);

		Assert.Equal ("ActChange", Scene);
		Assert.Equal (1, MainScript.ChooseAct);
		NoErrors ();
	}

	[Fact]
	public void ContinueOpensTheSavedScene ()
	{
		// CreateLoad at 1 turns the first button into Continue. savedLevel 16 names the scene
		// LadderIn1(16), and progress and inventory are read from prefs.
		PlayerPrefs.SetInt ("CreateLoad", 1);
		PlayerPrefs.SetInt ("savedLevel", 16);
		PlayerPrefs.SetInt ("GamePorgress", 21);
		PlayerPrefs.SetString ("invObjName1", "ic_oil");
		Host.LoadFirst ("Main");
		Assert.Equal ("Continue", Host.Text ("NewGame"));

		Host.Click ("NewGame");
		Host.Run (1);

		Assert.Equal ("LadderIn1(16)", Scene);
		Assert.Equal (21, MainScript.GamePorgress);
		Assert.Equal (new[] { "ic_oil" }, Items);
		NoErrors ();
	}

	[Fact]
	public void ExitEndsTheExamplesLoop ()
	{
		var output = new StringWriter ();
		TextReader stdin = Console.In;
		TextWriter stdout = Console.Out;
		// The console loop is fed Exit and then Episods. The quit request is made and the episodes
		// panel's Storyline caption never reaches the output.
		Console.SetIn (new StringReader ("Exit\nEpisods\n"));
		Console.SetOut (output);
		try {
			Program.Main ();
		} finally {
			Console.SetIn (stdin);
			Console.SetOut (stdout);
		}

		Assert.True (Host.QuitRequested);
		Assert.DoesNotContain ("Storyline", output.ToString ());
		NoErrors ();
	}

	[Fact]
	public void EpisodesPanelShowsOpenActsAndGoesBack ()
	{
		PlayerPrefs.SetInt ("OpenAct", 3);
		Host.LoadFirst ("Main");

		Host.Click ("Episods");
		Assert.NotNull (Obj ("Canvas/actPanel(Clone)"));
		// With OpenAct 3, slots 1 to 3 show their act images and names. Slot 0 has a name but no
		// sprite, and slot 4 has neither.
		Assert.Equal (new[] { null, "menu_act_act1", "menu_act_act2", "menu_act_act3", null }, Enumerable.Range (0, 5).Select (i => Sprite ("Act" + i + "/image")));
		Assert.Equal (new[] { "act0: name", "act1: name", "act2: name", "act3: name", "" }, Enumerable.Range (0, 5).Select (i => Host.Text ("Act" + i + "/actName") ?? ""));
		Assert.Equal ("Storyline", Host.Text ("newFile"));

		Host.Click ("Act0");
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=com.examplestudio.examplegame", Host.Log);
		// Back plays the wrong sound and removes the panel.
		Host.Click ("back");
		Assert.True (Playing ("wrong"));
		Assert.Null (Obj ("actPanel(Clone)"));
		NoErrors ();
	}

	[Theory]
	[InlineData (0, 1, "ActChange")]
	[InlineData (2, 3, "Main")]
	[InlineData (3, 3, "ActChange")]
	public void AnActOpensOnlyUpToOpenAct (int openAct, int act, string scene)
	{
		PlayerPrefs.SetInt ("OpenAct", openAct);
		Host.LoadFirst ("Main");
		Host.Click ("Episods");
		AudioSource wrong = Obj ("wrong").GetComponent<AudioSource> ();
		wrong.Stop ();

		Host.Click ("Act" + act);
		Host.Run (0.5);

		Assert.Equal (scene, Scene);
		Assert.Equal (scene == "Main", wrong.isPlaying);
		Assert.Equal (scene == "Main" ? 0 : act, MainScript.ChooseAct);
		NoErrors ();
	}

	[Theory]
	[InlineData (1, false)]
	[InlineData (0, true)]
	public void FullGameFromPrefsRemovesThePurchase (int fullGame, bool kept)
	{
		// fullGame at 1 removes the buyScript object, while 0 keeps it.
		PlayerPrefs.SetInt ("fullGame", fullGame);
		Host.LoadFirst ("Main");

		Assert.Equal (kept, Obj ("buyScript") != null);
		NoErrors ();
	}
}
