/*
 * Gives the room 203 objects butilka, utka, okno and the four nadpisi objects a click response.
 * With no inventory item selected, each shows its own localized text on the control panel. With
 * any item selected, it broadcasts bedItem instead. Objects with other names do nothing.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class but203Touch : MonoBehaviour {

	void OnMouseDown () {
		if (this.gameObject.name == "butilka") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("203_text6")); 	
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem"); 
			}
		} else if (this.gameObject.name == "nadpisi" || this.gameObject.name == "nadpisi2" || this.gameObject.name == "nadpisi3" || this.gameObject.name == "nadpisi4") {			
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("203_text7")); 	
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem"); 
			}
		} else if (this.gameObject.name == "okno") {			
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("203_text8")); 	
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem"); 
			}
		} else if (this.gameObject.name == "utka") {			
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("203_text9")); 	
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem"); 
			}
		} 
	}

}
