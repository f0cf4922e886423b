/*
 * Handles clicks on the plate and the two keys in room 203, telling them apart by object name. A
 * key takes two clicks. The first click plays a close-up, sets the sprite's sorting order to 30,
 * hides the inventory, blurs the panel and turns off the room colliders. The second click,
 * recognised by that sorting order, adds the key to the inventory, turns colliders back on and
 * destroys the key. Placing ic_ring or ic_woman_photo on the plate removes that item and sets
 * GamePorgress to 5 or findSecKey203 to 1, which but203.Start checks to reveal a key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class tarelka : MonoBehaviour {
	void OnMouseDown () {
		if (this.gameObject.name == "key") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// Hidebut with 3 is sent on both clicks, before the sorting-order check.
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Hidebut", 3);
				// A sorting order of 30 marks the close-up as already showing; any other value
				// means this is the first click.
				if (GetComponent<SpriteRenderer> ().sortingOrder != 30) {
					// This starts before colOff below, but the coroutine waits first, so its
					// re-enable comes after colOff has disabled this collider.
					StartCoroutine ("wait1");
					GameObject.Find ("fon").GetComponent<Animation> ().Play ("showKey");
					GetComponent<SpriteRenderer> ().sortingOrder = 30;
					GameObject.FindWithTag ("inv").BroadcastMessage ("hide");
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurAll");  
					GameObject.Find ("Script").BroadcastMessage ("colOff");
				} else {
					// With progress at 6, later plate clicks with no item show 203_text13, and
					// but203.Start no longer reveals this key.
					MainScript.GamePorgress = 6;
					GameObject.Find ("fon").GetComponent<Animation> ().Play ("hideEmpty");
                    // Событие для Аналитика - взял ключ с лестницы
                    Analytics.CustomEvent("act1TakeKeyLadder");
                    // The number is the list count plus one; for example, with three items the key
                    // gets 4.
                    inventory.invList.Add (new invBase (inventory.invList.Count + 1, "ic_keyLadder"));
					GameObject.FindWithTag ("inv").BroadcastMessage ("AddItem", inventory.invList[inventory.invList.Count-1].invObjName);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurOff");
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("203_text10"));
					GameObject.Find ("Script").BroadcastMessage ("colOn");
					Destroy (this.gameObject);
				}
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem"); 
			}
		} else if (this.gameObject.name == "key2") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Hidebut", 3);
				if (GetComponent<SpriteRenderer> ().sortingOrder != 30) {
					StartCoroutine ("wait1");
					GameObject.Find ("fon").GetComponent<Animation> ().Play ("showKey2");
					GetComponent<SpriteRenderer> ().sortingOrder = 30;
					GameObject.FindWithTag ("inv").BroadcastMessage ("hide");
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurAll");  
					GameObject.Find ("Script").BroadcastMessage ("colOff");
				} else {
					GameObject.Find ("fon").GetComponent<Animation> ().Play ("hideEmpty");
					// A value of 2 stops but203.Start from showing key2 again, since it reveals
					// key2 only at 1.
					but203.findSecKey203 = 2;
                    // Событие для Аналитика - взял ключ2 с подвала
                    Analytics.CustomEvent("act5TakeKeyBasement1");
					inventory.invList.Add (new invBase (inventory.invList.Count + 1, "ic_keyBasement1"));
					GameObject.FindWithTag ("inv").BroadcastMessage ("AddItem", inventory.invList[inventory.invList.Count-1].invObjName);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurOff");
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("203_text11"));
					GameObject.Find ("Script").BroadcastMessage ("colOn");
					Destroy (this.gameObject);
				}
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem"); 
			}
		} else if (this.gameObject.name == "tarelka") {			
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// The two tests cover every integer, so one text is shown: progress up to 5 gives
				// 203_text12, and 6 or above gives 203_text13.
				if (MainScript.GamePorgress < 6) {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("203_text12"));
				} else if (MainScript.GamePorgress > 5) {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("203_text13"));
				}
			} else if (inventory.invObjName == "ic_ring") {
				// Progress 5 makes but203.Start reveal the first key on the next scene start.
				MainScript.GamePorgress = 5;	
				GameObject.Find ("fon").GetComponent<Animation> ().Play ("HideTarelka");
				GameObject.Find ("shuffle").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("platePlace").GetComponent<AudioSource> ().Play ();
				object[] itemInfo = new object[2];
				itemInfo [0] = "ic_ring";
				// If the item appears more than once, the last match's number is sent. With no
				// match, itemInfo[1] stays null.
				inventory.invList.ForEach (delegate(invBase item) {
					if (item.invObjName == "ic_ring") {
						itemInfo [1] = "" + item.invObjNum;
					}
				});
				// DelItem receives the name and the number as a string; for example, ring number 2
				// sends ic_ring and "2".
				GameObject.FindWithTag ("inv").BroadcastMessage ("DelItem", itemInfo);  				
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("203_text14"));
				StartCoroutine ("soundSlide");
			} else if (inventory.invObjName == "ic_woman_photo") {
				// Progress is left unchanged here. A value of 1 makes but203.Start show key2 on a
				// later visit once progress is above 5.
				but203.findSecKey203 = 1;	
				GameObject.Find ("fon").GetComponent<Animation> ().Play ("HideFoto");
				GameObject.Find ("shuffle").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("platePlace").GetComponent<AudioSource> ().Play ();
				object[] itemInfo = new object[2];
				itemInfo [0] = "ic_woman_photo";
				inventory.invList.ForEach (delegate(invBase item) {
					if (item.invObjName == "ic_woman_photo") {
						itemInfo [1] = "" + item.invObjNum;
					}
				});
				GameObject.FindWithTag ("inv").BroadcastMessage ("DelItem", itemInfo);  				
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("203_text15"));
				StartCoroutine ("soundSlide");
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem"); 
			}
		}
	}

	/// <summary>
	/// Turns this object's collider back on after one second, undoing colOff only for the key in
	/// close-up.
	/// </summary>
	IEnumerator wait1() {
		yield return new WaitForSeconds (1f);
		this.GetComponent<BoxCollider2D> ().enabled = true;
	}

	/// <summary>
	/// Plays plateSlide twice, at 1 second and at 3.5 seconds after the item is placed.
	/// </summary>
	IEnumerator soundSlide() {
		yield return new WaitForSeconds (1f);
		GameObject.Find ("plateSlide").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2.5f);
		GameObject.Find ("plateSlide").GetComponent<AudioSource> ().Play ();
	}
	
}
