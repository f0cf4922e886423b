/*
 * Gives each clickable hall object its own description line, chosen by the object's name: words,
 * doorClose, doorStair or door302. A click while an inventory item is selected broadcasts bedItem
 * instead. Any other name does nothing.
 */
using UnityEngine;

public class hallTouch : MonoBehaviour {

	void OnMouseDown(){
		if (gameObject.name == "words") {
			// A null or empty invObjName means no inventory item is selected.
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall3_text3"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}else if (gameObject.name == "doorClose"){
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall3_text4"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}else if (gameObject.name == "doorStair"){
			// doorStair is the object Hall3 narrows on the first visit. Its description line is
			// the same whether or not that has happened.
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall3_text5"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}else if (gameObject.name == "door302"){
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall3_text6"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

}
