/*
 * Handles taps on the generator and its cable, branching on the held item (inventory.invObjName,
 * where empty or null means a bare hand) and on shared statics. Fuelling with ic_oilgas sets
 * GamePorgress to 56. At 56, a bare-hand tap runs genCabel, a failed start with sparks, until the
 * tools fix the cable (Janitor.toolboxTake 2); after that the same tap starts the generator for
 * good and sets 57. genFail and genCabel are timed coroutines started by name, and unmatched items
 * get bedItem.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Analytics;

public class generatorTouch : MonoBehaviour {

	void OnMouseDown() {
		if (gameObject.name == "generator") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// Branch order matters: the first bare-hand tap always runs genFail and sets
				// gasNoil to 1, and the later branches are reached only once gasNoil is not 0.
				if (Generator.gasNoil == 0) {
					Generator.gasNoil = 1;
					StartCoroutine ("genFail");
				} else if (Generator.gasNoil == 1 && MainScript.GamePorgress < 56) {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("generator_text4"), SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("genFail").GetComponent<AudioSource> ().Play ();
				} else if (Janitor.toolboxTake < 2 && MainScript.GamePorgress == 56) {
					StartCoroutine ("genCabel");
				} else if (Janitor.toolboxTake == 2 && MainScript.GamePorgress == 56) {
					// Progress 57 is the threshold the janitor and cabinet rooms test with > 56.
					MainScript.GamePorgress = 57;
					Basement.showBasement = 5;
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("generator_text5"), SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("fonBlack").GetComponent<Animation> ().Play ("genOn");
					GameObject.Find ("genStart").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("genLoop").GetComponent<AudioSource> ().Play ();
				} else if (MainScript.GamePorgress > 56) {
					if(MainScript.GamePorgress < 67)
						GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("generator_text6"), SendMessageOptions.DontRequireReceiver);
					else
						GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("generator_text7"), SendMessageOptions.DontRequireReceiver);
				}
			} else if (inventory.invObjName == "ic_oil"){
				Analytics.CustomEvent ("act7OilGenerator");
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("generator_text8"), SendMessageOptions.DontRequireReceiver);		
			} else if (inventory.invObjName == "ic_gas") {
				Analytics.CustomEvent ("act7GasGenerator");
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("generator_text9"), SendMessageOptions.DontRequireReceiver);
			} else if (inventory.invObjName == "ic_oilgas") {
				Analytics.CustomEvent("act7OilGasGenerator");
				Generator.gasNoil = 1;
				object[] param = new object[2];
				param [0] = inventory.invObjName;
				// Looks up the held item's slot number; if several entries match, the last one
				// wins, and with none param[1] stays null.
				inventory.invList.ForEach (
					item => {
						if(item.invObjName == "ic_oilgas")
							param[1] = item.invObjNum + string.Empty;
					}
				);
				GameObject.FindWithTag ("inv").BroadcastMessage ("DelItem", param, SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("genGas").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("generator_text10"), SendMessageOptions.DontRequireReceiver);
				// Setting 56 unlocks the cable and start branches above on the next bare-hand tap.
				MainScript.GamePorgress = 56;
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "cabel") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// Below 2 the cable is unfixed, whatever the progress.
				if (Janitor.toolboxTake < 2) {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("generator_text11"), SendMessageOptions.DontRequireReceiver);
				} else if (MainScript.GamePorgress < 67) {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("generator_text12"), SendMessageOptions.DontRequireReceiver);
				} else {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("generator_text13"), SendMessageOptions.DontRequireReceiver);
				}
			} else if(inventory.invObjName == "ic_tools"){
				Analytics.CustomEvent ("act7CabelFixed");

				object[] param = new object[2];
				param [0] = inventory.invObjName;

				// Same slot lookup as the oil-gas branch; DelItem receives the name and the number
				// as a string.
				inventory.invList.ForEach (
					item => {
						if(item.invObjName == "ic_tools")
							param[1] = item.invObjNum + string.Empty;
					}
				);
				GameObject.FindWithTag ("inv").BroadcastMessage ("DelItem", param, SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("fixed").GetComponent<SpriteRenderer>().enabled = true;
				// 2 marks the cable as fixed, which the generator branch needs to start for good.
				Janitor.toolboxTake = 2;
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("generator_text14"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	IEnumerator genFail() {
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("generator_text15"), SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("genFail").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (3);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("generator_text16"), SendMessageOptions.DontRequireReceiver);
	}

	IEnumerator genCabel() {
		// The generator's collider stays off for the whole run, so a tap cannot start an
		// overlapping sequence; it comes back on at the end.
		GameObject.Find ("generator").GetComponent<BoxCollider2D> ().enabled =  false;
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("generator_text17"), SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("genStart").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("genLoop").GetComponent<AudioSource> ().Play ();
		// Timeline: engine sounds at 0 s, sparks and the bolt line at 2 s, then everything stops
		// and genStop plays at 7 s.
		yield return new WaitForSeconds (2);
		GameObject.Find ("cordSpaek").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("bolt").GetComponent<LineRenderer> ().enabled = true;
		yield return new WaitForSeconds (5);
		GameObject.Find ("cordSpaek").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("bolt").GetComponent<LineRenderer> ().enabled = false;
		GameObject.Find ("genLoop").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("genStop").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("generator").GetComponent<BoxCollider2D> ().enabled =  true;
	}
}
