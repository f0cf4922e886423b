/*
 * Handles clicks on the windows, planks, lock and door of the hospital entrance, choosing the
 * result from the object's name and the item in inventory.invObjName. With no item held (null or
 * empty) the player gets a description, a wrong item gives the shared bedItem response, and the
 * right item advances MainScript.GamePorgress. The crowbar on the planks moves progress toward 66,
 * where the lock and door become clickable. The revolver on the lock sets 67 directly, while the
 * wire opens a separate puzzle through prefabs and HospitalIn.colSwitch.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class hospitalInTouch : MonoBehaviour {

	/// <summary>
	/// Prefabs spawned when the wire is used on the lock: GamePref at the scene root, ButPref under
	/// the Canvas.
	/// </summary>
	public GameObject GamePref;
	public GameObject ButPref;

	private void OnMouseDown () {
		if (gameObject.name == "window1" || gameObject.name == "window2") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null)
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text28"), SendMessageOptions.DontRequireReceiver);
			else
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
		}
		else if (gameObject.name == "wood1") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null)
				woodText ();
			else if (inventory.invObjName == "ic_crowbar") {
				// Planks can be pried in either order. Below 64, the first plank records 64 here
				// (65 for wood2), and a second plank at 64 or 65 lands on 66. Example: prying
				// wood2 first sets 65, then wood1 sees 65, which is not below 64, and sets 66.
				if (MainScript.GamePorgress < 64)
					MainScript.GamePorgress = 64; 
				else {
					    MainScript.GamePorgress = 66;
					    GameObject.Find ("lock").GetComponent<BoxCollider2D> ().enabled = true;
			    		GameObject.Find ("door").GetComponent<PolygonCollider2D> ().enabled = true;
				}
				GameObject.Find ("plank1").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text29"), SendMessageOptions.DontRequireReceiver);
				// The plank is removed now, and HospitalIn.Start removes it again on later visits
				// based on the stored progress.
				Destroy (gameObject);
			} else
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			
		} else if (gameObject.name == "wood2") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null)
				woodText ();
			else if (inventory.invObjName == "ic_crowbar") {
				// This mirrors wood1: as the first plank, wood2 records 65, so HospitalIn.Start
				// knows which plank is gone.
				if (MainScript.GamePorgress < 64)
					MainScript.GamePorgress = 65;
				else {
						MainScript.GamePorgress = 66;
						GameObject.Find ("lock").GetComponent<BoxCollider2D> ().enabled = true;
						GameObject.Find ("door").GetComponent<PolygonCollider2D> ().enabled = true;
				}
				GameObject.Find ("plank2").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text30"), SendMessageOptions.DontRequireReceiver);
				Destroy (gameObject);
			} else
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			
		} else if (gameObject.name == "lock") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null)
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text31"), SendMessageOptions.DontRequireReceiver);
			else if (inventory.invObjName == "ic_revolver") {
				Analytics.CustomEvent ("act8OpenEnterRevolver");
				MainScript.GamePorgress = 67;
				GameObject.Find ("shot").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("lock").GetComponent<Animation> ().Play ("hideLock");
				GameObject.Find ("lock").GetComponent<BoxCollider2D> ().enabled = false;
				// The exit button comes from HospitalIn.showBut on the "Script" object, reached by
				// method name rather than by a reference.
				GameObject.Find ("Script").BroadcastMessage ("showBut", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text32"), SendMessageOptions.DontRequireReceiver);
			} else if (inventory.invObjName == "ic_wire2") {
				Analytics.CustomEvent ("act8OpenEnterWire");
				Instantiate (GamePref);
				Instantiate (ButPref, GameObject.Find ("Canvas").transform);
				// The entrance colliders are flipped off while the puzzle is on screen;
				// HospitalIn.WinGame holds the success path that sets progress 67.
				GameObject.Find ("Script").GetComponent<HospitalIn> ().colSwitch ();
				GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("blurAll", SendMessageOptions.DontRequireReceiver);
			} else if (inventory.invObjName == "ic_crowbar") {
				GameObject.Find ("crosslock").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text33"), SendMessageOptions.DontRequireReceiver);
			} else
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
		} else if (gameObject.name == "door") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// The door collider is only enabled from 66 on, so the text here depends only on
				// whether the lock is open yet.
				if (MainScript.GamePorgress < 67)
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text34"), SendMessageOptions.DontRequireReceiver);
				else
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text35"), SendMessageOptions.DontRequireReceiver);
			} else
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
		}


	}

	private void woodText() {
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text36"), SendMessageOptions.DontRequireReceiver);
	}
	private void desLock () {
		Destroy (gameObject);
	}

}
