/*
 * Handles clicks on a landing's sign, dirt and door, chosen by the clicked object's name. With an
 * empty hand each object shows its own text. Any item broadcasts bedItem, except ic_keyLadder used
 * on the door while progress is below 7. That use logs analytics, sets progress to 7, plays
 * openDoor, removes the key from inventory and shows the unlocked text.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class ladderOut2Touch : MonoBehaviour {

	void OnMouseDown () {
		if (gameObject.name == "znak") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null){
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("ladderOut2_text2"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "dirt1" || gameObject.name == "dirt2") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null){
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("ladderOut2_text3"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "door") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null){
				// Below 7 the locked door also plays the closeDoor sound; from 7 on only text5
				// shows.
				if(MainScript.GamePorgress < 7){
					GameObject.Find ("closeDoor").GetComponent<AudioSource>().Play();
						GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("ladderOut2_text4"), SendMessageOptions.DontRequireReceiver);
				} else {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("ladderOut2_text5"), SendMessageOptions.DontRequireReceiver);
				}
			} else if (inventory.invObjName == "ic_keyLadder" && MainScript.GamePorgress < 7) {
				Analytics.CustomEvent ("act1OpenLadderDoor");
				MainScript.GamePorgress = 7;
				GameObject.Find ("openDoor").GetComponent<AudioSource>().Play();
				object[] temp = new object[2];
				temp[0] = "ic_keyLadder";
				// Finds the key's inventory number for DelItem; the last match wins, and with no
				// match temp[1] stays null.
				inventory.invList.ForEach(delegate(invBase item) {
					if (item.invObjName == "ic_keyLadder"){
						temp[1] = "" + item.invObjNum;
					}
				});
				GameObject.FindWithTag("inv").BroadcastMessage ("DelItem", temp, SendMessageOptions.DontRequireReceiver);

				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("ladderOut2_text6"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
