/*
 * Handles clicks on the poster and the open door by object name: an empty hand shows text, and any
 * item broadcasts bedItem.
 */
using UnityEngine;

public class liftOut2Touch : MonoBehaviour {
	
	void OnMouseDown () {
		if (gameObject.name == "plakat") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null){
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut2_text2"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "openDoor") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null){
				// Below 21 this shows the same text12 as liftDoor but sends no Disable; from 21
				// on, liftBut.pushDoorText picks the reply.
				if(MainScript.GamePorgress < 21){	
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut2_text12"), SendMessageOptions.DontRequireReceiver);
				} else {
					GameObject.Find ("liftBut").GetComponent<liftBut>().pushDoorText();
				}
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
