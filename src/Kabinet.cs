/*
 * Prepares the cabinet room on load and switches the colliders of its six tappable objects on or
 * off together. Above progress 56, fonBlack is removed and colOn enables the colliders.
 * kabinetTouch broadcasts colOff while a close-up is open and colOn after it closes. cardTake, set
 * by kabinetTouch, keeps a taken card out of the room.
 */
using UnityEngine;

public class Kabinet : MonoBehaviour {

	/// <summary>
	/// 1 once kabinetTouch has put the card into the inventory.
	/// </summary>
	public static int cardTake;

	void Start() {
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		if (MainScript.GamePorgress > 56) {
			Destroy (GameObject.Find ("fonBlack"));
			colOn ();
		}
		if (cardTake == 1) {
			Destroy (GameObject.Find ("card"));
		}
		// param carries the localized button label and the string "BasementHall(41)" to showBut2.
		object[] param = new object[2];
		param [0] = LocalizationManager.instance.GetLocalizedValue ("ladder1_but1");
		if (MainScript.GamePorgress < 67) {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("cabinet_text1"), SendMessageOptions.DontRequireReceiver);
		} else {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("cabinet_text2"), SendMessageOptions.DontRequireReceiver);
		}
		param [1] = "BasementHall(41)";
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut2", param, SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	}

	void colOn() {
		GameObject.Find ("drawing1").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("drawing2").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("drawing3").GetComponent<BoxCollider2D> ().enabled = true;
		// Skipped once the card is taken, because Start destroys it and Find would return null.
		if(cardTake == 0)
			GameObject.Find ("card").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("picture").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("bater").GetComponent<BoxCollider2D> ().enabled = true;
	}

	void colOff() {
		GameObject.Find ("drawing1").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("drawing2").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("drawing3").GetComponent<BoxCollider2D> ().enabled = false;
		if(cardTake == 0)
			GameObject.Find ("card").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("picture").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("bater").GetComponent<BoxCollider2D> ().enabled = false;
	}
}
