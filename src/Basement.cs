/*
 * Sets up the basement hall on entry from the shared progress counter and three flags held on
 * other scene classes, and reveals destination buttons one by one. Start picks one of four states,
 * clearing character objects through destr and listing buttons through showBut. The static
 * showBasement links showStory and showBut: each story raises it by one, and showBut then shows
 * one more button. All text and buttons go out as messages to the ContrlPanel object, which must
 * exist and be active when Start runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using SimpleJSON;

public class Basement : MonoBehaviour
{
	/// <summary>
	/// Static, so it lasts across scene loads and counts how many flash stories have been seen.
	/// </summary>
	public static int showBasement;

	void Start ()
	{
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		// Every value below 68 lands here; for example 57 or 58 picks hall0_text1 while 60 picks
		// hall0_text2, and both get the exit button plus any unlocked ones.
		if (MainScript.GamePorgress < 68) {
			destr ();
			Destroy (GameObject.Find ("shadow"));
			// Two-slot button payload: slot 0 holds a localized caption, slot 1 a name in the same
			// form as the scene names loaded elsewhere.
			object[] obj = new object [2];
			obj [0] = LocalizationManager.instance.GetLocalizedValue ("but_exit");
			if (MainScript.GamePorgress == 57 || MainScript.GamePorgress == 58) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text1"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text2"), SendMessageOptions.DontRequireReceiver);
			}
			obj [1] = "Podval(17)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut2", obj, SendMessageOptions.DontRequireReceiver);
			showBut ();
		}
        else if (MainScript.GamePorgress == 68&&Road.wantSleep == 0&&RoadFinal.podmoga == 0&&BasementDoor.demienRun == 0) {
			Destroy (GameObject.Find ("shadow"));
			GameObject.Find ("ContrlPanel").BroadcastMessage ("HideMenu", SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("scare").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text3"), SendMessageOptions.DontRequireReceiver);
		}
        else if (MainScript.GamePorgress == 68 && Road.wantSleep == 0 && RoadFinal.podmoga == 0 && BasementDoor.demienRun == 1){
			// Raising progress to 69 means a later visit falls through to the last branch instead
			// of replaying the CloseDoor animation.
			MainScript.GamePorgress += 1;
			destr ();
			GameObject.Find ("shadow").GetComponent<Animation> ().Play ("CloseDoor");
			GameObject.Find ("doorClose").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text4"), SendMessageOptions.DontRequireReceiver);
			showBut ();
		}
        else if (MainScript.GamePorgress > 67) {
			Destroy (GameObject.Find ("shadow"));
			destr ();
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text5"), SendMessageOptions.DontRequireReceiver);
			showBut ();

		}
		if(MainScript.GamePorgress > 56){
			GameObject.Find ("fonBlack").GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 0.5f);
		}
		GameObject.FindWithTag ("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Removes the four character objects; every branch of Start calls this except the scare
	/// branch.
	/// </summary>
	void destr ()
	{
		Destroy (GameObject.Find ("demien"));
		Destroy (GameObject.Find ("deadDemien"));
		Destroy (GameObject.Find ("Paxton"));
		Destroy (GameObject.Find ("dead"));
	}

	/// <summary>
	/// Reveals the first showBasement buttons in a fixed order; for example showBasement 3
	/// broadcasts showBut1, showBut3 and showBut4, and 5 or more shows all five. The panel slot
	/// numbers do not follow the reveal order.
	/// </summary>
	void showBut ()
	{
		object[] but1 = new object [2];
		object[] but4 = new object [2];
		object[] but3 = new object [2];
		object[] but6 = new object [2];
		object[] but5 = new object [2];

		if (showBasement > 0) {
			but1 [0] = "B01";
			but1 [1] = "Generator(42)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut1", but1, SendMessageOptions.DontRequireReceiver);
		}
		if (showBasement > 1) {
			but3 [0] = "B02";
			but3 [1] = "Kabinet(43)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut3", but3, SendMessageOptions.DontRequireReceiver);
		}
		if (showBasement > 2) {
			but4 [0] = "B03";
			but4 [1] = "Sklad(44)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", but4, SendMessageOptions.DontRequireReceiver);
		}
		if (showBasement > 3) {
			but6 [0] = "B04";
			but6 [1] = "Janitor(45)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut6", but6, SendMessageOptions.DontRequireReceiver);
		}
		if (showBasement > 4) {
			but5 [0] = "B05";
			but5 [1] = "BasementDoor(46)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut5", but5, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Plays the flash picked by showBasement (0 to 3 each have their own flash, text and analytics
	/// event; 4 or more replay a generic flash), then advances the counter and refreshes the
	/// buttons.
	/// </summary>
	IEnumerator showStory ()
	{
		if (showBasement == 0) {
			Analytics.CustomEvent( "act7Flash1" );
			GameObject.Find ("fonBlack").GetComponent<Animation> ().Play ("Flash1");
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text6"), SendMessageOptions.DontRequireReceiver);
		} else if (showBasement == 1) {
			Analytics.CustomEvent( "act7Flash2" );
			GameObject.Find ("fonBlack").GetComponent<Animation> ().Play ("Flash2");
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text7"), SendMessageOptions.DontRequireReceiver);
		} else if (showBasement == 2) {
			Analytics.CustomEvent( "act7Flash3" );
			GameObject.Find ("fonBlack").GetComponent<Animation> ().Play ("Flash3");
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text8"), SendMessageOptions.DontRequireReceiver);
		} else if (showBasement == 3) {
			Analytics.CustomEvent( "act7Flash4" );
			GameObject.Find ("fonBlack").GetComponent<Animation> ().Play ("Flash4");
			// Only this case waits, so its text, screamer, counter increase and new button all
			// come half a second after the flash starts.
			yield return new WaitForSeconds(0.5f);
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text9"), SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("screamer").GetComponent<AudioSource> ().Play ();
		} else {
			GameObject.Find ("fonBlack").GetComponent<Animation> ().Play ("Flash");
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text10"), SendMessageOptions.DontRequireReceiver);
		}
		// The increment runs before showBut, so the button unlocked by this story appears at once.
		showBasement += 1; 
		showBut ();
	}
}
