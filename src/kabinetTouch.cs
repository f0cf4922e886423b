/*
 * Turns each cabinet object into a tap-driven close-up. For the three drawings and the card,
 * sortingOrder 30 marks the open state. The first bare-hand tap plays the show animation, raises
 * the sprite, hides the inventory, blurs the screen and broadcasts colOff to the object named
 * Script. The next tap plays the hide animation and restores the blur and colliders, except on the
 * card, which goes into the inventory instead. wait1 and wait2 finish these transitions after one
 * second, and picture and bater only show text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Analytics;

public class kabinetTouch : MonoBehaviour {

	void OnMouseDown() {
		// Held items are refused with bedItem on every object here; only a bare hand opens or
		// closes a close-up.
		if (gameObject.name == "drawing1") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// sortingOrder doubles as the open flag: 30 while shown, and 3 after wait2 has
				// closed it.
				if (GetComponent<SpriteRenderer> ().sortingOrder != 30) {
					// Started before colOff, because Kabinet.colOff disables this object's
					// collider too and wait1 must turn it back on so the close-up can be tapped
					// shut.
					StartCoroutine ("wait1");
					GameObject.Find ("drawing1").GetComponent<Animation> ().Play ("showDraw1");
					GetComponent<SpriteRenderer> ().sortingOrder = 30;
					GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("colOff", SendMessageOptions.DontRequireReceiver);
				} else {
					// wait2 keeps order 30 for 1 s so the hide animation plays above the room; a
					// tap within that second takes this close branch again.
					StartCoroutine ("wait2");
					GameObject.Find ("drawing1").GetComponent<Animation> ().Play ("hideDraw1");
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurOff", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("colOn", SendMessageOptions.DontRequireReceiver);
					// Each drawing has its own pair of closing lines, split at GamePorgress 67.
					if(MainScript.GamePorgress < 67)
						GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("cabinet_text3"), SendMessageOptions.DontRequireReceiver);
					else
						GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("cabinet_text4"), SendMessageOptions.DontRequireReceiver);
				}
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "drawing2") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// Same open and close cycle as drawing1, with showDraw2/hideDraw2 and
				// cabinet_text5/6.
				if (GetComponent<SpriteRenderer> ().sortingOrder != 30) {
					StartCoroutine ("wait1");
					GameObject.Find ("drawing2").GetComponent<Animation> ().Play ("showDraw2");
					GetComponent<SpriteRenderer> ().sortingOrder = 30;
					GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("colOff", SendMessageOptions.DontRequireReceiver);
				} else {
					StartCoroutine ("wait2");
					GameObject.Find ("drawing2").GetComponent<Animation> ().Play ("hideDraw2");
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurOff", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("colOn", SendMessageOptions.DontRequireReceiver);
					if(MainScript.GamePorgress < 67)
						GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("cabinet_text5"), SendMessageOptions.DontRequireReceiver);
					else
						GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("cabinet_text6"), SendMessageOptions.DontRequireReceiver);
				}
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "drawing3") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// Same cycle again for drawing3, with cabinet_text7/8 on close.
				if (GetComponent<SpriteRenderer> ().sortingOrder != 30) {
					StartCoroutine ("wait1");
					GameObject.Find ("drawing3").GetComponent<Animation> ().Play ("showDraw3");
					GetComponent<SpriteRenderer> ().sortingOrder = 30;
					GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
				} else {
					StartCoroutine ("wait2");
					GameObject.Find ("drawing3").GetComponent<Animation> ().Play ("hideDraw3");
					GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
					if(MainScript.GamePorgress < 67)
						GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("cabinet_text7"), SendMessageOptions.DontRequireReceiver);
					else
						GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("cabinet_text8"), SendMessageOptions.DontRequireReceiver);
				}
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "card") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// The card opens like a drawing, but it has no hide animation or wait2, because
				// the second tap takes it.
				if (GetComponent<SpriteRenderer> ().sortingOrder != 30) {
					StartCoroutine ("wait1");
					GameObject.Find ("card").GetComponent<Animation> ().Play ("showCard");
					GetComponent<SpriteRenderer> ().sortingOrder = 30;
					GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("colOff", SendMessageOptions.DontRequireReceiver);
				} else {
					// Set first so Kabinet.colOn, broadcast below, leaves the card's collider
					// alone, and so Kabinet.Start removes the card on later visits.
					Kabinet.cardTake = 1;
					Analytics.CustomEvent ("act7TakeCard");
					// Numbered Count+1 like other pickups; AddItem gets the name of the entry just
					// added.
					inventory.invList.Add(new invBase(inventory.invList.Count+1, "ic_cardkey"));
					GameObject.FindWithTag ("inv").BroadcastMessage("AddItem", inventory.invList[inventory.invList.Count-1].invObjName, SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("cabinet_text9"), SendMessageOptions.DontRequireReceiver);
					// Destroying the card ends its close-up, so no hide animation runs.
					Destroy (gameObject);
				}
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "picture") {
			// picture and bater show a text on a bare-hand tap and never open a close-up.
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("cabinet_text10"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "bater") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("cabinet_text11"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Only this object's collider returns; the other colliders stay off until the close tap
	/// broadcasts colOn.
	/// </summary>
	IEnumerator wait1() {
		yield return new WaitForSeconds (1f);
		GetComponent<BoxCollider2D> ().enabled = true;
	}

	/// <summary>
	/// Drops the sprite back to order 3, the closed value that the tap handler checks against 30.
	/// </summary>
	IEnumerator wait2() {
		yield return new WaitForSeconds (1f);
		GetComponent<SpriteRenderer> ().sortingOrder = 3;
	}
}
