/*
 * Replies to clicks on the lift door by progress. Below 21 it shows text12 and broadcasts Disable.
 * From 22 to 66 with an elevator object present it shows text13, and above 66 it shows text14.
 * Every other case goes to liftBut.pushDoorText.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class liftDoor : MonoBehaviour {

	void OnMouseDown () {
		if(inventory.invObjName == string.Empty || inventory.invObjName == null){
			if(MainScript.GamePorgress < 21){
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut2_text12"), SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
			} else if(MainScript.GamePorgress > 21 && GameObject.Find("elevator") != null && MainScript.GamePorgress < 67){
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut2_text13"), SendMessageOptions.DontRequireReceiver);
			} else if (MainScript.GamePorgress > 66) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut2_text14"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("liftBut").GetComponent<liftBut>().pushDoorText();
			}
		} else {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
		}
	}
}
