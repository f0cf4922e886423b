/*
 * Handles clicks on hall objects by branching on the clicked object's name. With nothing selected
 * in inventory, each object shows its own text or door message; a wrong item broadcasts bedItem.
 * Using ic_key202 on door 202 removes the key and sets progress to 53. The first click on door
 * 202, stoika, lift or door 203 sets that object's hall2 flag to 1 and calls showBut on the hall2
 * component of the object named Script.
 */
using UnityEngine;

public class hall2Touch : MonoBehaviour {

	void OnMouseDown () {

		if (gameObject.name == "door202") {
			// Empty and null both count as an empty hand; each object repeats this test.
			if(inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// Example: progress 52 gives the locked text with closeDoor 0, while 53 broadcasts
				// openDoor. In this file, only the key branch below sets 53.
				if(MainScript.GamePorgress < 53) {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall2_text2"), SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("closeDoor", 0, SendMessageOptions.DontRequireReceiver);
				} else {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("openDoor", SendMessageOptions.DontRequireReceiver);
				}
			} else if (inventory.invObjName == "ic_key202") {
				object[] temp = new object[2];
				temp[0] = "ic_key202";
				// Scans the whole list and stores the item number of the last ic_key202 entry as a
				// string; if no entry matches, temp[1] is still null when DelItem is sent.
				inventory.invList.ForEach(delegate(invBase item) {
					if (item.invObjName == "ic_key202"){
						temp[1] = "" + item.invObjNum;
					}
				});
				GameObject.FindWithTag("inv").BroadcastMessage ("DelItem", temp, SendMessageOptions.DontRequireReceiver);

				// After this, an empty-hand click on door 202 takes the openDoor branch.
				MainScript.GamePorgress = 53;
				GameObject.Find ("openDoor").GetComponent<AudioSource>().Play();
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall2_text3"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
				// As at door 203, the locked-door sound plays only while the door is locked.
				if(MainScript.GamePorgress < 53) {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("closeDoor", 0, SendMessageOptions.DontRequireReceiver);
				}
			}
			// This runs whichever branch ran above, so even a wrong item reveals the button. The
			// flag makes showBut run only on the first click.
			if(hall2.show202door == 0) {
				hall2.show202door = 1;
				GameObject.Find ("Script").GetComponent<hall2>().showBut();
			}
		} else if (gameObject.name == "bed") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall2_text4"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "stoika") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall2_text5"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
			// LadderOut2 and LiftOut2 read showStoika to add their StoikaOut2(5) button.
			if(hall2.showStoika == 0) {
				hall2.showStoika = 1;
				GameObject.Find ("Script").GetComponent<hall2>().showBut();
			}
		} else if (gameObject.name == "lift") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall2_text6"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
			if(hall2.showLift == 0) {
				hall2.showLift = 1;
				GameObject.Find ("Script").GetComponent<hall2>().showBut();
			}
		} else if (gameObject.name == "door203") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// Door 203 has a far lower threshold, opening from progress 3. The empty-hand
				// locked case passes 1 to closeDoor, whereas the wrong-item case passes 0.
				if(MainScript.GamePorgress < 3) {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("closeDoor", 1, SendMessageOptions.DontRequireReceiver);
				} else {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("openDoor", SendMessageOptions.DontRequireReceiver);
				}
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
				if(MainScript.GamePorgress < 3) {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("closeDoor", 0, SendMessageOptions.DontRequireReceiver);
				}
			}
			if(hall2.show203door == 0) {
				hall2.show203door = 1;
				GameObject.Find ("Script").GetComponent<hall2>().showBut();
			}
		}
	}
}
