/*
 * Loads Main directly, without Boot, on the English culture the base constructor sets, and checks
 * the menu labels, the menu ambient clip and the saved langIndex of 2.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void MainSceneShowsTheMenuFromTheEnglishTable ()
	{
		Host.LoadFirst ("Main");

		Assert.Equal ("Main", Scene);
		Assert.Equal (new[] { "NewGame: New game", "Episods: Episodes", "Settings: Language", "Exit: Exit" }, Host.VisibleTexts ());
		Assert.Equal ("menu", Obj ("FonSound").GetComponent<AudioSource> ().clip.name);
		Assert.True (Obj ("FonSound").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (2, PlayerPrefs.GetInt ("langIndex"));
		NoErrors ();
	}
}
