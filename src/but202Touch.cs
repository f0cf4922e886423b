/*
 * Dispatches taps by the tapped object's name, and any held item gets the bedItem reply instead. A
 * lock tap opens a close-up: it hides the inventory, blurs the screen and sends colOff to the
 * Script object. A closeCollider tap undoes this with hideLock, blurOff and colOn. The key works
 * the same way on its first tap and is taken on the next, while bed and safe only show text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.Analytics;

public class but202Touch : MonoBehaviour {

	void OnMouseDown(){
		if (this.gameObject.name == "lock") {
			if ((inventory.invObjName == string.Empty) || (inventory.invObjName == null)) {
				GameObject.Find ("lock").GetComponent<Animation> ().Play ("showLock");
				GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.RequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("blurAll", SendMessageOptions.RequireReceiver);
				GameObject.Find ("Script").BroadcastMessage ("colOff", SendMessageOptions.RequireReceiver);
			} else
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.RequireReceiver);
		}
		else if (this.gameObject.name == "closeCollider") {
			if ((inventory.invObjName == string.Empty) || (inventory.invObjName == null)) {
				// Hides one openLock sprite per entered code character, up to four, then clears
				// StoikaIn2.codeTumba so the lock starts empty next time. For example, a
				// two-character code hides openLock1 and openLock2.
				if(StoikaIn2.codeTumba.ToCharArray ().Length>0)
					GameObject.Find ("openLock1").GetComponent<SpriteRenderer>().enabled=false;
				if(StoikaIn2.codeTumba.ToCharArray().Length>1)
					GameObject.Find ("openLock2").GetComponent<SpriteRenderer> ().enabled = false;
				if(StoikaIn2.codeTumba.ToCharArray().Length>2)
					GameObject.Find ("openLock3").GetComponent<SpriteRenderer> ().enabled = false;
				if(StoikaIn2.codeTumba.ToCharArray().Length>3)
					GameObject.Find ("openLock4").GetComponent<SpriteRenderer> ().enabled = false;
				
				StoikaIn2.codeTumba = string.Empty;
		
				GameObject.Find ("lock").GetComponent<Animation> ().Play ("hideLock");
				GameObject.Find ("ContrlPanel").BroadcastMessage ("blurOff", SendMessageOptions.RequireReceiver);
				GameObject.Find ("Script").BroadcastMessage ("colOn", SendMessageOptions.RequireReceiver);
			} else
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.RequireReceiver);
		}
		else if (this.gameObject.name == "key") {
			if ((inventory.invObjName == string.Empty) || (inventory.invObjName == null)) {
				// A sorting order of 30 is the state in which a tap takes the key. Any other order
				// plays showKey and blocks the room's colliders instead.
				if (GetComponent<SpriteRenderer> ().sortingOrder != 30) {
					GetComponent<Animation> ().Play ("showKey");
					GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.RequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurAll", SendMessageOptions.RequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("colOff", SendMessageOptions.RequireReceiver);
				} else {
					// Setting the value to 2 stops colOn, sent below, from showing the key again.
					but202.findSecKey202 = 2;
					Analytics.CustomEvent("act6TakeKeyBasement2");
					// The new entry's number is the list length after adding, so it is 4 when
					// three items were held. The last entry is the one just added, so its name
					// goes to AddItem.
					inventory.invList.Add (new invBase (inventory.invList.Count + 1, "ic_keyBasement2"));
					GameObject.FindWithTag ("inv").BroadcastMessage ("AddItem", inventory.invList [inventory.invList.Count - 1].invObjName, SendMessageOptions.RequireReceiver);		
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurOff", SendMessageOptions.RequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("colOn", SendMessageOptions.RequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("202_text2"), SendMessageOptions.RequireReceiver);
					// The key object is removed, so it takes no further taps.
					Destroy(this.gameObject);
				}
			} else
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.RequireReceiver);
		}
		else if (this.gameObject.name == "bed") {
			if ((inventory.invObjName == string.Empty) || (inventory.invObjName == null)) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("202_text3"), SendMessageOptions.RequireReceiver);
			} else
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.RequireReceiver);
		}
		else if (this.gameObject.name == "safe") {
			if ((inventory.invObjName == string.Empty) || (inventory.invObjName == null)) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("202_text4"), SendMessageOptions.RequireReceiver);
			} else
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.RequireReceiver);
		}
	}
}
