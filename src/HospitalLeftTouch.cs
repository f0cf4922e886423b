/*
 * Drives the box and the wire on the left side of the hospital. Opening the box hides the controls
 * and inventory, turns scene colliders off through HospitalLeft.colOff and arms closeBox. The
 * first time, openBox must also be clicked; once Sklad.openSkladBox is 1, the worms and the timed
 * hand appear at once. Clicking closeBox undoes each step of the box branch and cancels the
 * timers. The wire takes two empty-handed clicks: one brings it forward and one adds ic_wire2 to
 * the inventory.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class hospitalLeftTouch : MonoBehaviour {



	private void OnMouseDown () {
		if (gameObject.name == "box") {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
			GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("Script").BroadcastMessage ("colOff", SendMessageOptions.DontRequireReceiver);
			GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("closeBox").GetComponent<PolygonCollider2D> ().enabled = true;
			// A value of 0 means the inner box has not been opened yet, so the openBox layer is
			// offered first.
			if (Sklad.openSkladBox == 0) {
				GameObject.Find ("openBox").GetComponent<PolygonCollider2D> ().enabled = true;
				GameObject.Find ("openBox").GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text21"), SendMessageOptions.DontRequireReceiver);
			} else {
					showWorms ();
					GameObject.Find ("Script").BroadcastMessage ("showHand", SendMessageOptions.DontRequireReceiver);
			}
			// The scream starts only while none of the three flags is set. Scream sets hearScream
			// to 1 after its wait, but if the box closes first, stopCor cancels it and the scream
			// can happen on a later opening.
			if (HospitalLeft.hearScream == 0 && RoadFinal.podmoga == 0 && Road.wantSleep == 0)
				GameObject.Find ("Script").BroadcastMessage ("Scream", SendMessageOptions.DontRequireReceiver);

		} else if (gameObject.name == "closeBox") {
			GameObject.Find ("Script").BroadcastMessage ("stopCor", SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("Script").BroadcastMessage ("mainText", SendMessageOptions.DontRequireReceiver);
			hideWorms ();
			GameObject.Find ("ContrlPanel").BroadcastMessage ("ShowControls", SendMessageOptions.DontRequireReceiver);
			// Buttons 2 and 6 are the two that HospitalLeft.Start set up, shown again after
			// HideControls.
			GameObject.Find ("ContrlPanel").BroadcastMessage ("Showbut", 2, SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage ("Showbut", 6, SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("Script").BroadcastMessage ("colOn", SendMessageOptions.DontRequireReceiver);
			GetComponent<PolygonCollider2D> ().enabled = false;
			GameObject.Find ("box").GetComponent<BoxCollider2D> ().enabled = true;
			GameObject.Find ("box").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("openBox").GetComponent<PolygonCollider2D> ().enabled = false;
			GameObject.Find ("openBox").GetComponent<SpriteRenderer> ().enabled = false;

		} else if (gameObject.name == "openBox") {
			// Recording 1 makes later box openings skip straight to the worms and the hand.
			Sklad.openSkladBox = 1;
			GetComponent<PolygonCollider2D> ().enabled = false;
			GetComponent<SpriteRenderer> ().enabled = false;
			showWorms ();
			GameObject.Find ("Script").BroadcastMessage ("showHand", SendMessageOptions.DontRequireReceiver);
		} else if (gameObject.name == "wire") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// A sortingOrder of 30 marks the close-up state that the first click sets.
				if (GetComponent<SpriteRenderer> ().sortingOrder != 30) {
					GameObject.Find ("wire").GetComponent<Animation> ().Play ();
					GetComponent<SpriteRenderer> ().sortingOrder = 30;
					GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("colOff", SendMessageOptions.DontRequireReceiver);
				} else {
					// takeWire2 is set before colOn, so that call leaves the wire's collider alone
					// and HospitalLeft.Start removes the wire on later visits.
					HospitalLeft.takeWire2 = 1;
					Analytics.CustomEvent ("act8TakeWire");
					// The new entry's number is the list count plus one, for example 4 when three
					// items are held, and the name of the last entry goes to the inventory
					// display.
					inventory.invList.Add (new invBase (inventory.invList.Count + 1, "ic_wire2"));
					GameObject.FindWithTag ("inv").BroadcastMessage ("AddItem", inventory.invList [inventory.invList.Count - 1].invObjName, SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurOff", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text22"), SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("colOn", SendMessageOptions.DontRequireReceiver);
					Destroy (gameObject);
				}
			} else
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
		}

	}
		
	private void showWorms () {
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text23"), SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("worm1").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("worm1").GetComponent<Animation> ().Play ();
		GameObject.Find ("worm2").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("worm2").GetComponent<Animation> ().Play ();
		GameObject.Find ("worm3").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("worm3").GetComponent<Animation> ().Play ();
		GameObject.Find ("worm4").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("worm4").GetComponent<Animation> ().Play ();
	}
	private void hideWorms () {
		GameObject.Find ("worm1").GetComponent<Animation> ().Stop ();
		GameObject.Find ("worm1").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("worm2").GetComponent<Animation> ().Stop ();
		GameObject.Find ("worm2").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("worm3").GetComponent<Animation> ().Stop ();
		GameObject.Find ("worm3").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("worm4").GetComponent<Animation> ().Stop ();
		GameObject.Find ("worm4").GetComponent<SpriteRenderer> ().enabled = false;
	}
}
