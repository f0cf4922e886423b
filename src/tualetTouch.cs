/*
 * Handles clicks on the objects of the scene whose texts use the toilet_ keys. It picks a
 * localized description by the clicked object's name when no inventory item is selected and
 * broadcasts bedItem to ContrlPanel when one is. Only the tualet2 object adds a sound, playing the
 * flush before its text.
 */
using UnityEngine;

public class tualetTouch : MonoBehaviour {
	/// <summary>
	/// Unity calls this on a click over the object's collider. Names not listed here fall through
	/// and nothing happens, so object names in the scene must match these strings exactly.
	/// </summary>
	void OnMouseDown() {
		if (gameObject.name == "bumaga") {
			// An empty or null invObjName means nothing is selected. With an item selected, every
			// object here answers with bedItem rather than its text.
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// The objects map to keys toilet_text6 through toilet_text14, in the order they
				// are tested.
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text6"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "ersh") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text7"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "code") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text8"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "textKab1") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text9"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "raka") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text10"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "mirror") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text11"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "tualet1") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text12"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "tualet2") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// The object named tualetFlush must exist, be active and carry an AudioSource, or
				// the Play call throws.
				GameObject.Find ("tualetFlush").GetComponent<AudioSource>().Play();
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text13"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "tualet3") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text14"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
