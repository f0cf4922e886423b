/*
 * Prepares the janitor room on load: fade-in, removal of objects the static state marks as gone,
 * room text chosen by MainScript.GamePorgress, and a button toward "BasementHall(41)". toolboxTake
 * is shared with janitorTouch, which sets 1 on pickup, and generatorTouch, which sets 2 when the
 * tools fix the cable. colOn counts its calls made below progress 57 in show: the first opens the
 * woman and toolbox to taps, and the second runs the screamer and ends in Death.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Analytics;

public class Janitor : MonoBehaviour {

	/// <summary>
	/// 0 means the toolbox is in the room, 1 means it was picked up, 2 means it was used on the
	/// cable.
	/// </summary>
	public static int toolboxTake;
	int show;

	void Start() {
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		if (toolboxTake > 0) {
			Destroy (GameObject.Find ("toolbox"));
		}
		// Above 56 the generator is running, since generatorTouch sets 57 when it starts.
		if (MainScript.GamePorgress > 56) {
			Destroy (GameObject.Find ("wisper"));
			Destroy (GameObject.Find ("woman"));
			Destroy (GameObject.Find ("fonBlack"));
			colOn ();
		}
		object[] param = new object[2];
		param [0] = LocalizationManager.instance.GetLocalizedValue("ladder1_but1");
		// Three bands: below 57, 57 to 66, and 67 and up; progress 60 gives janitor_text2.
		if (MainScript.GamePorgress < 57) {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("janitor_text1"), SendMessageOptions.DontRequireReceiver);
		} else if (MainScript.GamePorgress > 56 && MainScript.GamePorgress < 67) {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("janitor_text2"), SendMessageOptions.DontRequireReceiver);
		} else {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("janitor_text3"), SendMessageOptions.DontRequireReceiver);
		}
		param[1] = "BasementHall(41)";
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut4", param, SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
	}

	IEnumerator colOn() {
		if (MainScript.GamePorgress < 57) {
			show++;
		}
		if (show == 1) {
			Destroy (GameObject.Find ("wisper"));
			// Guarded because a taken toolbox is destroyed, so Find would return null.
			if (toolboxTake == 0) {
				GameObject.Find ("toolbox").GetComponent<BoxCollider2D> ().enabled = true;
			}
			GameObject.Find ("woman").GetComponent<BoxCollider2D> ().enabled = true;
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("janitor_text4"), SendMessageOptions.DontRequireReceiver);
		}
		if (show == 2) {
			Analytics.CustomEvent("act7ScreamerJanitorGirl");
			if (toolboxTake == 0) {
				GameObject.Find ("toolbox").GetComponent<BoxCollider2D> ().enabled = false;
			}
			GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
			// Controls are hidden first so nothing is tappable during the 0.2 s and 1 s waits.
			yield return new WaitForSeconds (0.2f);
			Destroy (GameObject.Find ("woman"));
			GameObject.Find ("screamer").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("fon").GetComponent<Animation> ().Play ("womanScreamer");
			yield return new WaitForSeconds (1f);
			GameObject.Find ("ContrlPanel").BroadcastMessage ("Death", SendMessageOptions.DontRequireReceiver);
		}
	}
}
