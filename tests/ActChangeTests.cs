// The act card and the start of each act (actChange in the ActChange scene).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test sets the act and the starting state, then clicks the card to start the act.
/// </summary>
public class ActChangeTests : GameTest
{
	/// <summary>ActChange as the scene holds it: the card with its button wired to changeAct, the act's name and the hero's.</summary>
	public ActChangeTests ()
	{
		Host.Register ("ActChange", () => {
			Host.Make ("actName");
			Host.Make ("heroName");
			actChange script = Host.Add<actChange> ("Script");
			Host.Make ("card").GetComponent<Button> ().onClick.AddListener (script.changeAct);
		});
	}

	static void Start (int act)
	{
		MainScript.ChooseAct = act;
		Open ("ActChange");
		Host.Click ("card");
	}

	[Theory]
	[InlineData (1, "Act.1 act1: name", "act_ace", "Demien")]
	[InlineData (4, "Act.4 act4: name", "act_jack", "Din")]
	public void EpisodesPanelOpensTheCardOfTheAct (int act, string name, string card, string hero)
	{
		// A saved OpenAct of 4 makes acts 1 to 4 selectable on the episodes panel.
		PlayerPrefs.SetInt ("OpenAct", 4);
		Host.LoadFirst ("Main");
		Host.Click ("Episods");
		AudioSource fon = Obj ("FonSound").GetComponent<AudioSource> ();
		fon.volume = 1;

		Host.Click ("Act" + act);
		Host.Run (0.5);

		Assert.Equal ("ActChange", Scene);
		Assert.Equal (name, Host.Text ("actName"));
		Assert.Equal (hero, Host.Text ("heroName"));
		Assert.Equal (card, Obj ("card").GetComponent<Image> ().sprite.name);
		// Within half a second of choosing an act, the menu's background sound is silenced.
		Assert.Equal (0, fon.volume);
		NoErrors ();
	}

	[Theory]
	[InlineData (1, 0, "Intro", "")]
	[InlineData (2, 9, "CarIn(11)", "")]
	[InlineData (3, 19, "LadderIn1(16)", "")]
	[InlineData (4, 23, "DetLadder(24)", "")]
	[InlineData (5, 26, "LiftIn(28)", "ic_oil")]
	[InlineData (6, 36, "Road(33)", "")]
	[InlineData (7, 51, "Tualet(20)", "ic_oil ic_key202")]
	[InlineData (8, 59, "RoadFinal(49)", "")]
	public void CardStartsTheActWithItsProgressAndInventory (int act, int progress, string scene, string items)
	{
		// Progress 40 and a flashlight already in the inventory show that the card replaces both
		// with the act's own progress and items.
		MainScript.OpenAct = 4;
		MainScript.GamePorgress = 40;
		inventory.invList.Add (new invBase (1, "ic_flashlight"));

		Start (act);

		Assert.Equal (scene, Scene);
		Assert.Equal (progress, MainScript.GamePorgress);
		Assert.Equal (items, string.Join (" ", Items));
		// OpenAct is raised to the chosen act but never lowered below 4. The saved OpenAct stays 0
		// unless the act is beyond 4.
		Assert.Equal (Math.Max (4, act), MainScript.OpenAct);
		Assert.Equal (act > 4 ? act : 0, PlayerPrefs.GetInt ("OpenAct"));
		NoErrors ();
	}

	[Theory]
	[InlineData (7, "takePhotoWoman", 1, "ic_oil ic_key202 ic_woman_photo")]
	[InlineData (7, "photoCamera", 1, "ic_oil ic_key202 ic_camera")]
	[InlineData (8, "crossTake", 3, "ic_cru")]
	[InlineData (8, "crossTake", 2, "")]
	public void SavedFindsGiveTheirStartingItems (int act, string key, int saved, string items)
	{
		// A saved crossTake of 3 gives ic_cru, while 2 gives nothing.
		PlayerPrefs.SetInt (key, saved);

		Start (act);

		Assert.Equal (items, string.Join (" ", Items));
		// Starting items are numbered in slots from 1 upward, in order.
		Assert.Equal (Enumerable.Range (1, Items.Length), inventory.invList.Select (i => i.invObjNum));
		NoErrors ();
	}

	[Fact]
	public void SavedFlagComesBackOnlyWhenZeroInMemory ()
	{
		PlayerPrefs.SetInt ("lampaLight", 1);
		PlayerPrefs.SetInt ("openLockReception", 1);
		Reception.openLockReception = 2;

		Start (5);

		// lampaLight comes back from prefs because it was 0 in memory. openLockReception keeps its
		// in-memory 2 over the saved 1. Starting act 5 also sets Lift1.oil.
		Assert.Equal (1, lampa.lampaLight);
		Assert.Equal (2, Reception.openLockReception);
		Assert.Equal (1, Lift1.oil);
		NoErrors ();
	}
}
