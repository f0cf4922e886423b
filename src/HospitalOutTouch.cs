/*
 * Gives descriptions of the tree and the house outside the hospital when clicked with no item
 * held, and the shared bedItem response when any item is held.
 */
using UnityEngine;

public class hospitalOutTouch : MonoBehaviour {

	private void OnMouseDown () {
		// The clicked object's name picks the branch, and other names do nothing.
		if (gameObject.name == "tree") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null)
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text17"), SendMessageOptions.DontRequireReceiver);
			else
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
		} else if (gameObject.name == "house"){
			if (inventory.invObjName == string.Empty || inventory.invObjName == null)
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text18"), SendMessageOptions.DontRequireReceiver);
			else
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
		}
	}

}
