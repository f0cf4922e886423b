/*
 * Handles taps in the janitor room: the woman gives a line of text, and a bare-hand tap on the
 * toolbox moves it into the inventory as ic_tools.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class janitorTouch : MonoBehaviour {

	void OnMouseDown() {
		if (gameObject.name == "woman") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("janitor_text5"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "toolbox") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				Analytics.CustomEvent ("act7TakeTools");
				// New entries are numbered Count+1, so with 3 items held the tools get 4; AddItem
				// then receives the name of this just-added last entry.
				inventory.invList.Add(new invBase(inventory.invList.Count+1, "ic_tools"));
				GameObject.FindWithTag ("inv").BroadcastMessage("AddItem", inventory.invList[inventory.invList.Count-1].invObjName, SendMessageOptions.DontRequireReceiver);
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("janitor_text6"), SendMessageOptions.DontRequireReceiver);
				// Setting 1 and destroying the object makes Janitor.Start remove the toolbox on
				// later visits.
				Janitor.toolboxTake = 1;
				Destroy (this.gameObject);
			}
		} else {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
		}
	}
}
