/*
 * Handles clicks on the objects of the 302 scene, choosing the reaction by the clicked object's
 * name. Most objects show a localized description when no inventory item is selected and broadcast
 * bedItem when one is. The doctor and photo need two clicks: the first shows a close-up and locks
 * the room through colOff. The second takes the key or the photo into the inventory, logs an
 * analytics event and restores the colliders with colOn. Taking an item records it in
 * MainScript.GamePorgress or but302.photoCamera, so the next Start removes it. The recorder starts
 * the audio sequence that but302.ScaneText continues.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class room302Touch : MonoBehaviour {
	
	/// <summary>
	/// Per-instance flag for doctor1. With 0 the next click only describes; with 1 the next click
	/// reveals the key. Because the field is not static, it starts at 0 each time the scene loads.
	/// </summary>
	int searchKey;
	
	/// <summary>
	/// Unity calls this on a click over this object's collider. The method branches on
	/// gameObject.name for several objects, so an object whose name matches no branch does nothing.
	/// </summary>
	void OnMouseDown() {
		if (gameObject.name == "word") {
			// An empty or null invObjName means no item is selected. With an item selected, the
			// object answers with bedItem instead of its description; the same test recurs below.
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text12"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "stol") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text13"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "window1" || gameObject.name == "window2") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text14"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "lamp") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text15"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "screen1") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text16"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "screen2") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text17"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "shkaf") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text18"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "saw") {
			// The saw ignores any selected item and always shows its text.
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text19"), SendMessageOptions.DontRequireReceiver);
		} else if (gameObject.name == "doctor1") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// Two clicks reveal the key. Example at progress 31: the first click sets
				// searchKey to 1 and shows 302_text20. The second click plays showKey, lifts the
				// key to sorting order 30, locks the room and resets searchKey. At progress 32 or
				// more searchKey is never set, so only the text appears.
				if (searchKey == 0) {
					if (MainScript.GamePorgress < 32) {
						searchKey = 1;
					}
					GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text20"), SendMessageOptions.DontRequireReceiver);
				} else {
					GameObject.Find("fon").GetComponent<Animation>().Play("showKey");
					GameObject.Find ("key").GetComponent<SpriteRenderer>().sortingOrder = 30;
					GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
					searchKey = 0;
				}
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "key") {
			// Progress 32 marks the key as taken, which makes but302.Start destroy the key on
			// later entries.
			MainScript.GamePorgress = 32;
			Analytics.CustomEvent("act5TakeKeyReception");
			// The new entry's id is the list length plus one, and the broadcast reads the entry
			// back from the last index. For example, with 2 items in the list the key gets id 3 at
			// index 2.
			inventory.invList.Add(new invBase(inventory.invList.Count+1,"ic_keyLadder"));
			GameObject.FindWithTag("inv").BroadcastMessage("AddItem",inventory.invList[inventory.invList.Count-1].invObjName,SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text21"), SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		} else if (gameObject.name == "doctor2") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text22"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "recorder") {
			// Starts the recording that but302.ScaneText continues: the inventory and controls are
			// hidden, clip 1 plays with 302_text3, the room is locked and the skip button is
			// shown.
			Analytics.CustomEvent("act5ListenRecorder");
			GameObject.Find("recPlay").GetComponent<AudioSource>().Play();
			GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
			if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить") {
				GameObject.Find ("rec").GetComponent<AudioSource>().clip = Resources.Load("Hospital/Act5/302/Sounds/woods1") as AudioClip;
			} else {
				GameObject.Find ("rec").GetComponent<AudioSource>().clip = Resources.Load("Hospital/Act5/302/Sounds/woods_eng1") as AudioClip;
			}
			GameObject.Find ("rec").GetComponent<AudioSource>().Play();
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text3"), SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
		} else if (gameObject.name == "photo") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// Sorting order 30 doubles as the photo's state. Below 30, the click opens the
				// close-up; at 30, the click takes the photo.
				if (GetComponent<SpriteRenderer>().sortingOrder != 30) {
					GameObject.Find("fon").GetComponent<Animation>().Play("showPhoto");
					GetComponent<SpriteRenderer>().sortingOrder = 30;
					GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
				} else {
					// Lets but302.Start destroy the photo on later entries.
					but302.photoCamera = 1;
					Analytics.CustomEvent("act5TakeCamera");
					inventory.invList.Add(new invBase(inventory.invList.Count+1,"ic_camera"));
					GameObject.FindWithTag("inv").BroadcastMessage("AddItem",inventory.invList[inventory.invList.Count-1].invObjName,SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text23"), SendMessageOptions.DontRequireReceiver);
					Destroy(gameObject);
				}
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
