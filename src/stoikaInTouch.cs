/*
 * Responds to clicks on the room's objects; one script is attached to many objects and the branch
 * is picked by the clicked object's name. With no inventory item selected, a click shows that
 * object's localized description or opens a close-up; with an item selected it sends bedItem to
 * the control panel. Close-ups (lock, box, photo) hide the inventory, blur the screen and
 * broadcast colOff; closing them sends blurOff and colOn. The box runs a three-click sequence that
 * ends by granting the ring and setting stage 3.
 */
using UnityEngine;

public class stoikaInTouch : MonoBehaviour {
	/// <summary>
	/// Per-instance flag for the box: stays false until the second close-up click swaps in the open
	/// sprite, so the third click takes the ring.
	/// </summary>
	private bool open;

	void OnMouseDown () {
		// Монитор
		if (this.gameObject.name == "monitor") {
			// An empty or null selected item counts as empty hands; the close area is the only
			// branch that skips this test.
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaIn_text7"),SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
		// Плакат
		if (this.gameObject.name == "plakat2") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaIn_text8"),SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
		// Стакан
		if (this.gameObject.name == "stakan") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaIn_text9"),SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
		// Столик
		if (this.gameObject.name == "stul") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaIn_text10"),SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
		// Кукла
		if (this.gameObject.name == "doll") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaIn_text11"),SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
		//Список
		if (this.gameObject.name == "list") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaIn_text12"),SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
		//Сейф
		if (this.gameObject.name == "safe") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {

				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaIn_text13"),SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
		// Замок
		if (this.gameObject.name == "lock") {
			// Clears leftover characters so the keypad opens with no indicators counted.
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				StoikaIn2.codeTumba = string.Empty;
				this.GetComponent<Animation> ().Play ("showLock");
				GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
				GameObject.Find("ContrlPanel").BroadcastMessage("blurAll",SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("Script").BroadcastMessage ("colOff", SendMessageOptions.DontRequireReceiver);
			} else { 
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver); 
			}

		}

		// Hides only the lit indicators, one per typed character; e.g. with "19" typed, openLock1
		// and openLock2 turn off, and a five-character buffer turns all four off.
		if (this.gameObject.name == "closeCollider") {
			if (StoikaIn2.codeTumba.ToCharArray().Length > 0) {
				GameObject.Find("openLock1").GetComponent<SpriteRenderer> ().enabled = false;
			}
			if (StoikaIn2.codeTumba.ToCharArray().Length > 1) {
				GameObject.Find("openLock2").GetComponent<SpriteRenderer> ().enabled = false;
			}
			if (StoikaIn2.codeTumba.ToCharArray().Length > 2) {
				GameObject.Find("openLock3").GetComponent<SpriteRenderer> ().enabled = false;
			}
			if (StoikaIn2.codeTumba.ToCharArray().Length > 3) {
				GameObject.Find("openLock4").GetComponent<SpriteRenderer> ().enabled = false;
			}
			// Emptied before colOn so the next opening starts from a blank code.
			StoikaIn2.codeTumba = string.Empty;
			GameObject.Find ("lock").GetComponent<Animation> ().Play ("hideLock");
			GameObject.Find("ContrlPanel").BroadcastMessage("blurOff",SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("Script").BroadcastMessage ("colOn", SendMessageOptions.DontRequireReceiver);
		}
		// Коробка
		if (this.gameObject.name == "BoxClose") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// Sorting order 30 is treated as the close-up already showing; any other value
				// plays ShowBox instead of advancing.
				if (this.GetComponent<SpriteRenderer> ().sortingOrder != 30) {
					this.GetComponent<Animation> ().Play ("ShowBox");
					GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage("blurAll",SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("colOff", SendMessageOptions.DontRequireReceiver);
				}else if(!open) {
					open = true;
					this.gameObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Hospital/Act1/StoikaIn2/Pic/boxOpen");
					GameObject.Find ("boxOpen").GetComponent<AudioSource> ().Play ();
					Destroy(GameObject.Find("doll"));
				} else {
					// Stage 3 makes colOn enable the safe and skip the doll, lock and box lines.
					MainScript.GamePorgress = 3; // Забрали кольцо

					GameObject.Find ("doorOpen").BroadcastMessage ("startRun", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage("blurOff",SendMessageOptions.DontRequireReceiver);

					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaIn_text14"),SendMessageOptions.DontRequireReceiver);
					UnityEngine.Analytics.Analytics.CustomEvent("act1TakeRing");
					// The new entry's number is the list count plus one, e.g. 3 when two items are
					// held; AddItem then gets the last entry's name, the ring just added.
					inventory.invList.Add (new invBase (inventory.invList.Count + 1, "ic_ring"));
					GameObject.FindWithTag ("inv").BroadcastMessage ("AddItem", inventory.invList [inventory.invList.Count - 1].invObjName, SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("colOn", SendMessageOptions.DontRequireReceiver);
					Destroy (this.gameObject);
				}
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}

		}
		// Фотография
		if (this.gameObject.name == "photoSmall") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// The same sorting-order test toggles the photo: one click shows it, the next
				// hides it, restores the room and shows the description.
				if (this.GetComponent<SpriteRenderer> ().sortingOrder != 30) {
					this.GetComponent<Animation> ().Play ("showFoto");
					GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage("blurAll",SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("colOff", SendMessageOptions.DontRequireReceiver);
				} else {
					this.GetComponent<Animation> ().Play ("HideFoto");
					GameObject.Find("ContrlPanel").BroadcastMessage("blurOff",SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("colOn", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaIn_text15"),SendMessageOptions.DontRequireReceiver);
				}
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}

		}
	}




}
