/*
 * Handles clicks in the room and its close-up views from one component placed on many objects,
 * choosing behaviour in OnMouseDown by gameObject.name. A click acts only when
 * inventory.invObjName is null or empty; otherwise it broadcasts bedItem. Opening a view sends
 * colOff to Script, hides the panel UI and enables that view's colliders. Closing reverses this
 * and sends colOn and scaneText. Timed sequences run as coroutines started by name so the stop
 * methods, reached through BroadcastMessage, can cancel them, and the static paxtonCome links
 * hidePaxton on kabinka4 to Screamer2 on holeIn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class kabinka : MonoBehaviour
{
	/// <summary>
	/// Static so the kabinka4 copy running hidePaxton and the holeIn copy running Screamer2 see the
	/// same flag; hidePaxton clears it as it starts, so a flag left by an earlier run is not seen.
	/// </summary>
	static bool paxtonCome;
	/// <summary>
	/// Unity calls this only for an enabled collider under the pointer, so the collider toggles
	/// below decide which branches can fire at any moment.
	/// </summary>
	void OnMouseDown()
	{
		if (gameObject.name == "kabinka1") {
			// Each branch repeats this test: null or empty counts as empty hands, and with an item
			// selected the only reply is bedItem.
			if(inventory.invObjName == string.Empty || inventory.invObjName == null){
				// Below 67 this shows toilet_text15; from 67 up it shows toilet_text16.
				if (MainScript.GamePorgress < 67) {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text15"), SendMessageOptions.DontRequireReceiver);
				} else {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text16"), SendMessageOptions.DontRequireReceiver);
				}
				// colOff goes first so the room colliders stop taking clicks before the view's own
				// child colliders are switched on.
				GameObject.Find ("Script").BroadcastMessage ("colOff", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Hidebut", 3, SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("HideMenuAll", SendMessageOptions.DontRequireReceiver);
				GetComponent<SpriteRenderer> ().enabled = true;
				// transform.Find searches this object's children, so close1, tualet1, code,
				// bumaga, ersh and textKab1 must sit under kabinka1.
				gameObject.transform.Find ("close1").GetComponent<BoxCollider2D> ().enabled = true;
				gameObject.transform.Find ("tualet1").GetComponent<BoxCollider2D> ().enabled = true;
				gameObject.transform.Find ("code").GetComponent<BoxCollider2D> ().enabled = true;
				gameObject.transform.Find ("bumaga").GetComponent<BoxCollider2D> ().enabled = true;
				gameObject.transform.Find ("ersh").GetComponent<BoxCollider2D> ().enabled = true;
				gameObject.transform.Find ("textKab1").GetComponent<BoxCollider2D> ().enabled = true;
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "close1") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null){
				GameObject.Find ("kabinka1").GetComponent<SpriteRenderer> ().enabled = false;
				GetComponent<BoxCollider2D> ().enabled = false;
				// close1 reaches its siblings through its parent, which matches the layout the
				// kabinka1 branch relies on.
				gameObject.transform.parent.Find ("bumaga").GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.transform.parent.Find ("ersh").GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.transform.parent.Find ("code").GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.transform.parent.Find ("tualet1").GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.transform.parent.Find ("textKab1").GetComponent<BoxCollider2D> ().enabled = false;
				// The menu comes back only while no active object named elevator exists; Screamer2
				// destroys that object.
				if (GameObject.Find ("elevator") == null) {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("ShowMenuAll", SendMessageOptions.DontRequireReceiver);
				}
				// colOn restores the room colliders and scaneText restores the caption and exit
				// button, undoing the colOff and Hidebut sent on open.
				GameObject.Find ("Script").BroadcastMessage ("colOn", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("Script").BroadcastMessage ("scaneText", SendMessageOptions.DontRequireReceiver);
			} else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "kabinka2") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null){
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text17"), SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("Script").BroadcastMessage ("colOff", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Hidebut", 3, SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("HideMenuAll", SendMessageOptions.DontRequireReceiver);
				GetComponent<SpriteRenderer> ().enabled = true;
				gameObject.transform.Find ("close2").GetComponent<BoxCollider2D> ().enabled = true;
				gameObject.transform.Find ("tualet2").GetComponent<BoxCollider2D> ().enabled = true;
				gameObject.transform.Find ("bumaga").GetComponent<BoxCollider2D> ().enabled = true;
				gameObject.transform.Find ("ersh").GetComponent<BoxCollider2D> ().enabled = true;
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "close2") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null){
				GameObject.Find ("kabinka2").GetComponent<SpriteRenderer> ().enabled = false;
				GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.transform.parent.Find ("bumaga").GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.transform.parent.Find ("ersh").GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.transform.parent.Find ("tualet2").GetComponent<BoxCollider2D> ().enabled = false;
				if (GameObject.Find ("elevator") == null) {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("ShowMenuAll", SendMessageOptions.DontRequireReceiver);
				}
				GameObject.Find ("Script").BroadcastMessage ("colOn", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("Script").BroadcastMessage ("scaneText", SendMessageOptions.DontRequireReceiver);
			} else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "kabinka3") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null){
				// kabinka3 opens no view, so the room colliders stay on and only closeDoor (with
				// 0) and a caption are sent.
				GameObject.Find ("ContrlPanel").BroadcastMessage ("closeDoor", 0, SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text18"), SendMessageOptions.DontRequireReceiver);
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "kabinka4") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null){
				// Trace: 20 or 60 give toilet_text19 and 70 gives toilet_text20. Exactly 35 gives
				// toilet_text21 and starts hidePaxton. 36 to 50 change no caption. Every value
				// still opens the view below.
				if (MainScript.GamePorgress < 35 || MainScript.GamePorgress > 50) {
					if (MainScript.GamePorgress < 67) {
						GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text19"), SendMessageOptions.DontRequireReceiver);
					} else {
						GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text20"), SendMessageOptions.DontRequireReceiver);
					}
				} else if (MainScript.GamePorgress == 35) {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text21"), SendMessageOptions.DontRequireReceiver);
					// Started by string so stopScreamer3 can end it by the same name.
					StartCoroutine ("hidePaxton");
				}
				GameObject.Find ("Script").BroadcastMessage ("colOff", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Hidebut", 3, SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("HideMenuAll", SendMessageOptions.DontRequireReceiver);
				GetComponent<SpriteRenderer> ().enabled = true;
				// close4 is looked up as a child of kabinka4, while holeIn is looked up anywhere
				// in the scene.
				gameObject.transform.Find ("close4").GetComponent<PolygonCollider2D> ().enabled = true;
				GameObject.Find ("holeIn").GetComponent<BoxCollider2D> ().enabled = true;
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "close4") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null){
				// While startEleScreamer is true the view cannot be closed, and toilet_text22 is
				// shown instead.
				if (elevatorScreamer.startEleScreamer == false) {
					GameObject.Find ("kabinka4").GetComponent<SpriteRenderer> ().enabled = false;
					GetComponent<PolygonCollider2D> ().enabled = false;
					GameObject.Find ("holeIn").GetComponent<BoxCollider2D> ().enabled = false;
					if (GameObject.Find ("elevator") == null) {
						GameObject.Find ("ContrlPanel").BroadcastMessage ("ShowMenuAll", SendMessageOptions.DontRequireReceiver);
					}
					// close4 gets here only while startEleScreamer is false, so this cancels
					// hidePaxton during its wait loop, before any timed step. Progress stays at
					// 35, and the next kabinka4 click starts the sequence again.
					gameObject.transform.parent.BroadcastMessage ("stopScreamer3", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("colOn", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("scaneText", SendMessageOptions.DontRequireReceiver);
				} else {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text22"), SendMessageOptions.DontRequireReceiver);
				}
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "hole") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null){
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text23"), SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("Script").BroadcastMessage ("colOff", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Hidebut", 3, SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("HideMenuAll", SendMessageOptions.DontRequireReceiver);
				// The object tagged inv is also told to hide, which the kabinka views do not do.
				GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
				GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("back1").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("holeUp").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("back1").GetComponent<PolygonCollider2D> ().enabled = true;
				GameObject.Find ("tualet3").GetComponent<CircleCollider2D> ().enabled = true;
				// The player has five seconds to click back1 before the screamer plays; back1
				// cancels it through stopScreamer1.
				StartCoroutine ("Screamer");
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}else if (gameObject.name == "back1") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null){
				GameObject.Find ("hole").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find ("back1").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find ("holeUp").GetComponent<SpriteRenderer>().enabled = false;
				GetComponent<PolygonCollider2D> ().enabled = false;
				// The path hole/tualet3 finds tualet3 as a child of hole.
				GameObject.Find ("hole/tualet3").GetComponent<CircleCollider2D> ().enabled = false;
				if (GameObject.Find ("elevator") == null) {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("ShowMenuAll", SendMessageOptions.DontRequireReceiver);
				}
				// Sent to hole because Screamer was started on hole's component, and StopCoroutine
				// affects only coroutines run by the component it is called on.
				GameObject.Find ("hole").BroadcastMessage ("stopScreamer1", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("Script").BroadcastMessage ("colOn", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("Script").BroadcastMessage ("scaneText", SendMessageOptions.DontRequireReceiver);
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}else if (gameObject.name == "holeIn") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null){
				GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
				GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("kabinka4").GetComponent<SpriteRenderer>().enabled = false;
				// With close4 disabled, the only way out of this view is back2.
				GameObject.Find ("kabinka4/close4").GetComponent<PolygonCollider2D> ().enabled = false;
				GetComponent<BoxCollider2D> ().enabled = false;
				GameObject.Find ("back2").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("back2").GetComponent<PolygonCollider2D> ().enabled = true;
				// Screamer2 starts only at progress 35 and then waits on paxtonCome, so it fires
				// only if a hidePaxton started from kabinka4 reaches the step that sets the flag.
				if (MainScript.GamePorgress == 35) {
					StartCoroutine ("Screamer2");
				}
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}else if (gameObject.name == "back2") {
			if(inventory.invObjName == string.Empty || inventory.invObjName == null){
				GameObject.Find ("holeIn").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find ("back2").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find ("kabinka4").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("holeIn").GetComponent<BoxCollider2D> ().enabled = true;
				GameObject.Find ("kabinka4/close4").GetComponent<PolygonCollider2D> ().enabled = true;
				GetComponent<PolygonCollider2D> ().enabled = false;
				// Cancels a waiting Screamer2 on holeIn, so stepping back before it fires avoids
				// it.
				GameObject.Find ("holeIn").BroadcastMessage ("stopScreamer2", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("ShowText", SendMessageOptions.DontRequireReceiver);
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Logs the analytics event at once. After five seconds it disables back1 and tualet3 so the
	/// view can no longer be left, hides the controls, and plays this object's default Animation
	/// clip and the screamer sound.
	/// </summary>
	IEnumerator Screamer(){
		Analytics.CustomEvent ("act3ScreamerToilet");
		yield return new WaitForSeconds (5f);
		GameObject.Find ("back1").GetComponent<PolygonCollider2D> ().enabled = false;
		GameObject.Find ("tualet3").GetComponent<CircleCollider2D> ().enabled = false;
		GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
		gameObject.GetComponent<Animation> ().Play ();
		GameObject.Find ("screamer").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Polls paxtonCome once a second. hidePaxton sets the flag six seconds after startEleScreamer
	/// turns true, so the screamer plays five to about six seconds after that, before the scratch
	/// sound due at seven.
	/// </summary>
	IEnumerator Screamer2(){
		while (paxtonCome == false) {
			yield return new WaitForSeconds (1f);
		}
		yield return new WaitForSeconds (5f);
		Analytics.CustomEvent ("act5ScreamerToilet");
		// Removing elevator lets close1, close2, close4 and back1 show the menu again.
		Destroy (GameObject.Find ("elevator"));
		GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
		gameObject.GetComponent<Animation> ().Play ();
		GameObject.Find ("screamer").GetComponent<AudioSource> ().Play ();
		// Cancels hidePaxton on kabinka4, so progress is not set to 36 and ActChange is not loaded
		// after this screamer.
		GameObject.Find ("kabinka4").BroadcastMessage ("stopScreamer3", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// After startEleScreamer turns true, the steps run on fixed delays. Caption and door come at 4
	/// s, paxtonCome and the steps at 6 s, scratch at 13 s and word at 23 s. The ending starts at
	/// 33 s and the scene loads at 50 s.
	/// </summary>
	IEnumerator hidePaxton(){
		paxtonCome = false;
		// Nothing in this class sets startEleScreamer to true; the loop polls it once a second.
		while (elevatorScreamer.startEleScreamer == false) {
			yield return new WaitForSeconds (1f);
		}
		yield return new WaitForSeconds (4f);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text24"), SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("openDoor").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2f);
		paxtonCome = true;
		StartCoroutine ("stepsPaxton");
		yield return new WaitForSeconds (7f);
		GameObject.Find ("scratch").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (10f);
		GameObject.Find ("word").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (10f);
		StopCoroutine ("stepsPaxton");
		GameObject.Find ("openDoor").GetComponent<AudioSource> ().Play ();
		// Clearing startEleScreamer would let close4 close again, so close4's and holeIn's
		// colliders are disabled right after, keeping the player in place for the ending.
		elevatorScreamer.startEleScreamer = false;
		MainScript.GamePorgress = 36;
		GameObject.Find ("close4").GetComponent<PolygonCollider2D> ().enabled = false;
		GameObject.Find ("holeIn").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text25"), SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("headNoise").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("White").GetComponent<Animation> ().Play ("Act1End");
		yield return new WaitForSeconds (17f);
		MainScript.ChooseAct = 6;
		// Both values go into PlayerPrefs before LoadScene, so they are available after the scene
		// change.
		PlayerPrefs.SetInt("takePhotoWoman", Archive.takePhotoWoman);
		PlayerPrefs.SetInt("photoCamera", but302.photoCamera);
		SceneManager.LoadScene ("ActChange");
	}
	/// <summary>
	/// r never changes, so this loop runs until hidePaxton or stopScreamer3 stops it by name. Every
	/// 2 to 4 seconds it plays a random step1 to step4 sound, since integer Random.Range excludes
	/// the upper bound.
	/// </summary>
	IEnumerator stepsPaxton(){
		int r = 0;
		while (r == 0) {
			int i = Random.Range (1, 5);
			print (i);
			GameObject.Find ("step"+i).GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (Random.Range (2f, 4f));
		}
	}
	void stopScreamer1(){
		StopCoroutine ("Screamer");
	}
	void stopScreamer2(){
		StopCoroutine ("Screamer2");
	}
	/// <summary>
	/// Stops only this component's hidePaxton and stepsPaxton plus the sounds; startEleScreamer and
	/// paxtonCome keep their values.
	/// </summary>
	void stopScreamer3(){
		StopCoroutine ("hidePaxton");
		StopCoroutine ("stepsPaxton");
		GameObject.Find ("openDoor").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("scratch").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("word").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("openDoor").GetComponent<AudioSource> ().Stop ();
	}
	void changeOrder(){
		GameObject.Find ("arm").GetComponent<SpriteRenderer>().sortingOrder = 11;
	}
	void Death(){
		GameObject.Find ("ContrlPanel").BroadcastMessage ("Death", SendMessageOptions.DontRequireReceiver);
	}
}
