/*
 * Runs a dark scene. It fades in darkness, hides the inventory and menu, and shows text with one
 * button back to LadderIn2(9). A click on this object, or entering with progress above 29, hides
 * the Dark image, disables the butLight collider and starts SreamerStart. That coroutine logs
 * analytics, hides controls, plays the screamer sound and the man animation, then broadcasts Death
 * three seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Analytics;

public class ladderIn3ButtonLight : MonoBehaviour {

	void Start () {
		GameObject.Find ("Dark").GetComponent<Animation>().Play("darkIn");
		GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);

		GameObject.Find ("ContrlPanel").BroadcastMessage ("HideMenuAll", SendMessageOptions.DontRequireReceiver);

		object[] temp = new object[2];
		temp[0] = LocalizationManager.instance.GetLocalizedValue("ladder1_but2");
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("ladder3_text1"), SendMessageOptions.DontRequireReceiver);

		temp[1] = "LadderIn2(9)";
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut2", temp, SendMessageOptions.DontRequireReceiver);

		// Example: progress 30 starts the sequence at once without a click; 29 waits for a click.
		if (MainScript.GamePorgress > 29) {
			OnMouseDown();
		}

		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	}
	
	void OnMouseDown() {
		GameObject.Find ("Dark").GetComponent<UnityEngine.UI.Image>().enabled = false;
		// Once the butLight collider is off, it no longer receives mouse clicks.
		GameObject.Find ("butLight").GetComponent<BoxCollider2D>().enabled = false;
		// The coroutine is started by name, so this string must match the method name exactly.
		StartCoroutine ("SreamerStart");
	}

	IEnumerator SreamerStart () {
		Analytics.CustomEvent ("act1ScreamerLadder");
		GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("screamer").GetComponent<AudioSource>().Play();
		GameObject.Find ("man").GetComponent<Animation>().Play();

		yield return new WaitForSeconds(3);

		GameObject.Find ("ContrlPanel").BroadcastMessage ("Death", SendMessageOptions.DontRequireReceiver);
	}
}
