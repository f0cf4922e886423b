/*
 * Handles taps on the window and card objects of a basement scene. The reply depends on the held
 * inventory item and on MainScript.GamePorgress, and an empty or null inventory.invObjName means
 * nothing is held. Most held items get the bedItem reply; the exception is ic_cardkey used on the
 * card, which can open the door and start the WaitTime coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.Analytics;

public class BasDoorTouch : MonoBehaviour {

	void OnMouseDown(){
		if (this.gameObject.name == "window") {
			if ((inventory.invObjName == string.Empty) || (inventory.invObjName == null)) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text18"), SendMessageOptions.RequireReceiver);
			} else
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.RequireReceiver);
		}
		else if (this.gameObject.name == "card") {
			if ((inventory.invObjName == string.Empty) || (inventory.invObjName == null)) {
				// With nothing held the card has three bands: below 57 it shows text19, from 57 to
				// 66 text20, and from 67 up text21. For example, progress 60 gives text20.
				if (MainScript.GamePorgress < 57) {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text19"), SendMessageOptions.RequireReceiver);
				}
				else if (MainScript.GamePorgress < 67)
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text20"), SendMessageOptions.RequireReceiver);
				else 
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text21"), SendMessageOptions.RequireReceiver);
			}
			else if (inventory.invObjName == "ic_cardkey") {
				if (MainScript.GamePorgress < 57)
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text22"), SendMessageOptions.RequireReceiver);
		
				else {
					// At progress 57 or more the door opens and progress is set to 58, which is
					// above the 57 that BasementDoor.Start checks before showing the enter button
					// on a later visit.
					Analytics.CustomEvent("act7OpenFinalDoor");
					GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.RequireReceiver);
					GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.RequireReceiver);
					GameObject.Find ("openCard").GetComponent<AudioSource> ().Play ();
					// DelItem takes the item name and its number as a string. The number comes
					// from the matching invList entry: if several entries match, the last one
					// wins, and if none match, element 1 stays null.
					object[] itemInfo = new object[2];
					itemInfo [0] = "ic_cardkey";
					inventory.invList.ForEach (delegate(invBase item) {
						if (item.invObjName == "ic_cardkey") {
							itemInfo[1] = string.Empty + item.invObjNum;
						}
					});
					GameObject.FindWithTag ("inv").BroadcastMessage ("DelItem", itemInfo, SendMessageOptions.RequireReceiver);
					MainScript.GamePorgress = 58;
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text23"), SendMessageOptions.RequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut3", new object[]{ LocalizationManager.instance.GetLocalizedValue("but_enter"), "Final(48)" }, SendMessageOptions.RequireReceiver);
					// The delayed second button is scheduled only when both static flags are 0.
					// Otherwise only the enter button remains.
					if ((RoadFinal.podmoga == 0) && (Road.wantSleep == 0))
						StartCoroutine ("WaitTime");
				}
			} else
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.RequireReceiver);
		}
	}

	/// <summary>
	/// Four seconds after the door opens, plays a second door sound, shows hall0_text24 and adds a
	/// button to BasementRevers(47).
	/// </summary>
	IEnumerator WaitTime(){
		yield return new WaitForSeconds (4f);
		GameObject.Find ("openDoorBack").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text24"), SendMessageOptions.RequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", new object[]{LocalizationManager.instance.GetLocalizedValue("hall0_but1"), "BasementRevers(47)"}, SendMessageOptions.RequireReceiver);
	}
}
