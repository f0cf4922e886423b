/*
 * Handles taps on the clickable bathroom objects, choosing a branch by GameObject name. With no
 * inventory item selected, the object's action runs; with any item held, the only reply is
 * bedItem. The actions walk two chains kept in bathroom's statics: curtain, news, news1 and news2
 * for bathNews, and toilet wait, tank and key for bedroomKey. The room script's colSwitch is
 * called in pairs, once to lock the other colliders during a close-up or wait and once to free
 * them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class bathroomTouch : MonoBehaviour {
	void OnMouseDown(){
		// Each branch compares the name exactly, so this script can sit on several objects and
		// only the matching branch runs.
		if (this.gameObject.name == "tualet") {
			if(inventory.invObjName == "" || inventory.invObjName == null){
				// Only the first visit starts the wait. After it, bedroomKey is at least 1 and the
				// toilet just shows a line of text.
				if (bathroom.bedroomKey == 0) {
					StartCoroutine ("piss");
				} else {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police3_text4"), SendMessageOptions.DontRequireReceiver);	 
				}
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		if (this.gameObject.name == "bachek") {
			if(inventory.invObjName == "" || inventory.invObjName == null){
				// The tank yields the key only at bedroomKey 1. At 2 or 3 the key has already been
				// taken, so text is shown instead. This colSwitch call locks the room until the
				// key itself is tapped.
				if (bathroom.bedroomKey == 1) {
					GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("bedroomKey").GetComponent<Animation> ().Play ();
					GameObject.Find("Script").BroadcastMessage("colSwitch",SendMessageOptions.DontRequireReceiver);
				} else {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police3_text6"), SendMessageOptions.DontRequireReceiver);	 
				}
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		if (this.gameObject.name == "bedroomKey") {
			if(inventory.invObjName == "" || inventory.invObjName == null){
				GameObject.Find("ContrlPanel").BroadcastMessage("Showbut",2,SendMessageOptions.DontRequireReceiver);
				// bathNews is above 0 on both colSwitch calls of this pair, and bedroomKey is
				// above 0 on both, so the tank collider comes back on after this.
				bathroom.bedroomKey = 2;
				// The new item's number is the list size plus one, e.g. 3 when two items are held,
				// and AddItem gets the name of the item just appended.
				inventory.invList.Add(new invBase(inventory.invList.Count+1,"ic_keyLadder"));
				GameObject.FindWithTag("inv").BroadcastMessage("AddItem",inventory.invList[inventory.invList.Count-1].invObjName,SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("blurOff", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police3_text5"), SendMessageOptions.DontRequireReceiver);	 
				GameObject.Find ("Script").BroadcastMessage ("colSwitch", SendMessageOptions.DontRequireReceiver);
				Destroy(this.gameObject);
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		if (this.gameObject.name == "shtorka") {
			if(inventory.invObjName == "" || inventory.invObjName == null){
				// The news collider is enabled directly here. The tank is enabled too if the
				// toilet wait already happened. The curtain itself stays open, so its collider goes
				// off, as on re-entry.
				bathroom.bathNews = 1;
				GetComponent<PolygonCollider2D>().enabled = false;
				GameObject.Find ("fon").GetComponent<Animation> ().Play ("touchShtorka");
				GameObject.Find ("curtain").GetComponent<AudioSource> ().Play ();
				Destroy(GameObject.Find("cry"));
				GameObject.Find("news").GetComponent<BoxCollider2D>().enabled = true;
				if (bathroom.bedroomKey > 0){
					GameObject.Find ("bachek").GetComponent<BoxCollider2D> ().enabled = true;
				}
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police3_text3"), SendMessageOptions.DontRequireReceiver);	 
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		if (this.gameObject.name == "raka") {
			if(inventory.invObjName == "" || inventory.invObjName == null){
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police3_text7"), SendMessageOptions.DontRequireReceiver);	 
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		if (this.gameObject.name == "news") {
			if(inventory.invObjName == "" || inventory.invObjName == null){
				GameObject.Find("paperFlip").GetComponent<AudioSource>().Play();
				GameObject.FindWithTag("inv").BroadcastMessage("hide",SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("blurAll", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("mainText").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("police3_text8"); 
				GameObject.Find ("disc1Text").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("police3_text9"); 
				GameObject.Find ("news1").GetComponent<Animation> ().Play ();
				// Starts the reading close-up. With bathNews 1, this call also flips the news
				// collider before this object is destroyed.
				GameObject.Find("Script").BroadcastMessage("colSwitch",SendMessageOptions.DontRequireReceiver);
				Destroy(this.gameObject);
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		if (this.gameObject.name == "news1") {
			if(inventory.invObjName == "" || inventory.invObjName == null){
				GameObject.Find("paperFlip").GetComponent<AudioSource>().Play();
				// The second page reveals news2, its collider and photo2, and turns on the second
				// caption.
				GameObject.Find ("news2").GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("news2").GetComponent<BoxCollider2D> ().enabled = true;
				GameObject.Find ("photo2").GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find("disc1Text").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("police3_text10");
				GameObject.Find("disc2Text").GetComponent<Text>().enabled = true;
				Destroy(this.gameObject);
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		if (this.gameObject.name == "news2") {
			if(inventory.invObjName == "" || inventory.invObjName == null){
				GameObject.Find("paperFlip").GetComponent<AudioSource>().Play();
					// This is set before colSwitch so that colSwitch skips its news branch,
					// because the news object is already gone. The call then only undoes the one
					// made when news was tapped.
					bathroom.bathNews = 2;
				GameObject.Find ("ContrlPanel").BroadcastMessage ("blurOff", SendMessageOptions.DontRequireReceiver);
				GameObject.Find("Script").BroadcastMessage("colSwitch",SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police3_text11"), SendMessageOptions.DontRequireReceiver);	 
				Destroy(this.gameObject);
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	/// <summary>
	/// Runs the toilet wait: it blocks input with colSwitch and a hidden menu, then fades out with
	/// sound. After 7 seconds it sets bedroomKey to 1 before the second colSwitch, so that call
	/// enables the tank if the curtain is already open.
	/// </summary>
	IEnumerator piss() {
		GameObject.Find("Script").BroadcastMessage("colSwitch",SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("HideMenuAll", SendMessageOptions.DontRequireReceiver);
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut"); 
		GameObject.Find("piss").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(7.0f);
		bathroom.bedroomKey = 1;
		GameObject.Find("Script").BroadcastMessage("colSwitch",SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("ShowMenuAll", SendMessageOptions.DontRequireReceiver);
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police3_text4"), SendMessageOptions.DontRequireReceiver);	 
	}
}
