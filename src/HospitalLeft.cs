/*
 * Runs the left side of the hospital. Start removes the wire once it has been taken and sets up
 * the text and buttons, and the other methods are reached by name from the box and wire clicks in
 * hospitalLeftTouch. Opening the box starts the timed events here, and closing it calls stopCor to
 * cancel them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HospitalLeft : MonoBehaviour {

	/// <summary>
	/// Static flags, set to 1 by Scream and by taking the wire, so they outlive reloads of this
	/// scene.
	/// </summary>
	public static int hearScream = 0, takeWire2 = 0;

	private void Start () {
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		if (takeWire2 > 0)
			Destroy (GameObject.Find ("wire"));
		object[] but2 = new object[2];
		object[] but6 = new object[2] { null, null };

		but6[0] = LocalizationManager.instance.GetLocalizedValue("detective4_but1");
		but2[0] = LocalizationManager.instance.GetLocalizedValue("detective4_but3");
		mainText ();
		but6[1] = "HospitalIn(52)";
		but2[1] = "HospitalOut(50)";
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut2", but2, SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut6", but6, SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	}

	private void mainText() {
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text19"), SendMessageOptions.DontRequireReceiver);
	}
		
	private void stopCor () {
		// Cancels any pending Scream or showHand wait, so closing the box within 5 seconds skips
		// the scream and closing it within 7 avoids the hand.
		StopAllCoroutines ();
	}

	IEnumerator Scream () {
		yield return new WaitForSeconds (5.0f);
		hearScream = 1;
		GameObject.Find ("scream").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text20"), SendMessageOptions.DontRequireReceiver);
	}

	IEnumerator showHand () {
		yield return new WaitForSeconds (7.0f);
		UnityEngine.Analytics.Analytics.CustomEvent ("act8ScreamerHand");
		// The close collider goes off first, so the box can no longer be shut; Death follows one
		// second later, eight seconds after the box was opened.
		GameObject.Find ("closeBox").GetComponent<PolygonCollider2D> ().enabled = false;
		GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("hand").GetComponent<Animation> ().Play ("handScreamer");
		GameObject.Find ("handScreamer").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (1.0f);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("Death", SendMessageOptions.DontRequireReceiver);
	}

	private void colOff () {
		// Once taken, the wire is destroyed in Start, so it is only looked up while takeWire2 is
		// 0.
		if (takeWire2 == 0)
			GameObject.Find ("wire").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("box").GetComponent<BoxCollider2D> ().enabled = false;
	}

	private void colOn () {
		if (takeWire2 == 0)
			GameObject.Find ("wire").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("box").GetComponent<BoxCollider2D> ().enabled = true;
	}

}
