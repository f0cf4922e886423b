/*
 * Runs a six-slot item bar whose contents live in the static invList, so they carry over when
 * scenes reload while the slot objects inv1 to inv6 are rebuilt. Start redraws and rewires each
 * slot from the list. Callers append to invList and then send AddItem, DelItem removes by slot
 * number and refreshInv renumbers the rest, and pushInv handles slot clicks. The static invObjName
 * holds the current selection, which pushInv sets or clears and which lets gas and oil combine
 * into one item.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class invBase {

	
	/// <summary>
	/// 1-based slot number; refreshInv keeps it equal to the item's list index plus one.
	/// </summary>
	public int invObjNum;
	public string invObjName;

	public invBase(int ObjNum, string ObjName) {

		invObjNum = ObjNum;
		invObjName = ObjName;
	}
}

public class inventory : MonoBehaviour {
	
	public static List<invBase> invList = new List<invBase>();

	/// <summary>
	/// Icon name of the selected item, or empty when nothing is selected.
	/// </summary>
	public static string invObjName;
	public static string invObjName1;
	public static string invObjName2;
	public static string invObjName3;
	public static string invObjName4;
	public static string invObjName5;
	public static string invObjName6;
	public static int flashLightOn;
	public static int invShow;
	bool invTrigger;
	/// <summary>
	/// Blocks repeated camera use until the camera coroutine clears it two seconds later.
	/// </summary>
	bool cameraOn;

	void Start () {

		GameObject.Find ("Bag").GetComponent<Button> ().onClick.AddListener (() => {show ();});
		invObjName = string.Empty;

		for (int i = 0; i < invList.Count; i++) {

			// Copies into locals so each listener captures its own name and slot; the loop
			// variable i is shared by the closures of all iterations.
			string invObjName = invList [i].invObjName;
			int invNum = invList [i].invObjNum;

			GameObject.Find ("inv" + invNum).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("InvIcon/" + invObjName);
			GameObject.Find ("inv" + invNum).GetComponent<Button> ().enabled = true;
			GameObject.Find ("inv" + invNum).GetComponent<Button> ().onClick.RemoveAllListeners ();
			GameObject.Find ("inv" + invNum).GetComponent<Button> ().onClick.AddListener (() => {pushInv(invObjName, invNum);});
		}
	}

	void AddItem (string Name) {

		GameObject.Find ("itemGet").GetComponent<AudioSource>().Play();
		Debug.Log ("addItem: " + Name + " listCount: " + invList.Count);

		if (invShow == 0)
			show ();
		
		string cInvObjName = Name;
		// AddItem expects the item to be appended to invList already, so Count is its slot: a
		// third item lands in inv3. Old listeners are removed so that a click calls pushInv only
		// once.
		int invNum = invList.Count;

		GameObject.Find ("inv" + invNum).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("InvIcon/" + cInvObjName);
		GameObject.Find ("inv" + invNum).GetComponent<Button> ().enabled = true;
		GameObject.Find ("inv" + invNum).GetComponent<Button> ().onClick.RemoveAllListeners ();
		GameObject.Find ("inv" + invNum).GetComponent<Button> ().onClick.AddListener (() => {pushInv(cInvObjName, invNum);});
	}

	void DelItem (object[] tempStorage) {
		// Only element 1, the 1-based slot number, is read; ToString lets callers pass it as a
		// string or a number.
		int invNum = int.Parse(tempStorage [1].ToString());
		Debug.Log ("delItem: " + invList[invNum - 1].invObjName);

		// Removing shifts later items down one index, and refreshInv then redraws every slot: with
		// four items, deleting slot 2 moves items 3 and 4 into slots 2 and 3 and empties slot 4.
		invList.RemoveAt (invNum - 1);
		GameObject.Find ("inv" + invNum).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("InvIcon/ic_empty");
		GameObject.Find("inv" + invNum).GetComponent<Button>().enabled = false;
		GameObject.Find ("inv" + invNum).GetComponent<Button> ().onClick.RemoveAllListeners ();
		invObjName = string.Empty;
		GameObject.Find("inv" + invNum).GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
		refreshInv ();
	}

	void refreshInv () {
		// Always covers six slots, redrawing the filled ones and resetting the rest to the empty
		// icon, a disabled button and full opacity.
		for (int i = 0; i < 6; i++) {
			if (i < invList.Count) {
				
				int invNum = i + 1;
				string invObjName = invList [i].invObjName;
				invList [i].invObjNum = invNum;
				GameObject.Find ("inv" + (i + 1)).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("InvIcon/" + invList [i].invObjName);
				GameObject.Find ("inv" + (i + 1)).GetComponent<Button> ().enabled = true;
				GameObject.Find ("inv" + (i + 1)).GetComponent<Button> ().onClick.RemoveAllListeners ();
				GameObject.Find ("inv" + (i + 1)).GetComponent<Button> ().onClick.AddListener (() => {pushInv(invObjName, invNum);});
			} else {
				GameObject.Find ("inv" + (i + 1)).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("InvIcon/ic_empty");
				GameObject.Find ("inv" + (i + 1)).GetComponent<Button> ().enabled = false;
				GameObject.Find ("inv" + (i + 1)).GetComponent<Button> ().onClick.RemoveAllListeners ();
				GameObject.Find ("inv" + (i + 1)).GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
			}
		}
	}

	void pushInv (string name, int num) {

		// The flashlight toggles only in scenes above 35 and dims its slot while on; elsewhere it
		// shows a message. It never becomes the selection.
		if (name == "ic_flashlight") {
			if (SceneManager.GetActiveScene().buildIndex > 35) {
				if (flashLightOn == 0) {
					flashLightOn = 1;
					GameObject.Find("inv" + num).GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
				} else {
					flashLightOn = 0;
					GameObject.Find("inv" + num).GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
				}			
				checkLight(flashLightOn);
			} else{
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text72"), SendMessageOptions.DontRequireReceiver);         
			}
		}
        
        // Below progress 57 the camera fires: scene 41 shows a story, later scenes play the flash
        // and send colOn, and cameraOn blocks another use for two seconds.
        if (name == "ic_camera" && cameraOn == false) {
			if (MainScript.GamePorgress < 57) {
				cameraOn = true;
				if (SceneManager.GetActiveScene().buildIndex == 41) {
					GameObject.Find("Script").BroadcastMessage("showStory", SendMessageOptions.DontRequireReceiver);
				} else if (SceneManager.GetActiveScene().buildIndex > 41) {
					GameObject.Find("fonBlack").GetComponent<Animation>().Play("Flash");
					GameObject.Find("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
				}
				GameObject.Find("cameraFlash").GetComponent<AudioSource>().Play();
				StartCoroutine("camera");
			} else {
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text28"), SendMessageOptions.DontRequireReceiver);
			}

		}

		// Clicking an item with nothing selected selects it, and clicking it again deselects it.
		// Clicking a different item does nothing unless gas and oil are paired.
		if (invObjName == string.Empty && name != "ic_flashlight" && name != "ic_camera") {
			GameObject.Find ("choose").GetComponent<AudioSource> ().Play ();
			invObjName = name;
			GameObject.Find ("inv" + num).GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
		} else if (invObjName == name && name != "ic_flashlight" && name != "ic_camera") {
			GameObject.Find ("unchoose").GetComponent<AudioSource> ().Play ();
			invObjName = string.Empty;
			GameObject.Find ("inv" + num).GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
		} else if (invObjName == "ic_gas" || invObjName == "ic_oil") {
			// Reached only when the other of the two is clicked, because clicking the selected one
			// again deselects it above. Example: with gas, key and oil in slots 1–3, both
			// deletions leave key in slot 1, ic_oilgas is appended as number 2 and AddItem draws
			// it in inv2.
			if (name == "ic_gas" || name == "ic_oil") {
				invObjName = string.Empty;

				object[] gasInfo = new object[2];
				object[] oilInfo = new object[2];
				gasInfo [0] = "ic_gas";
				oilInfo [0] = "ic_oil";

				// DelItem removes from invList, so each ForEach walks a copy of the list.
				new List<invBase> (invList).ForEach (delegate(invBase item) {
					if (item.invObjName == "ic_gas") {
						gasInfo [1] = "" + item.invObjNum;
						DelItem (gasInfo);
					}
				});
				new List<invBase> (invList).ForEach (delegate(invBase item) {
					if (item.invObjName == "ic_oil") {
						oilInfo [1] = "" + item.invObjNum;
						DelItem (oilInfo);
					}
				});



				invList.Add(new invBase(invList.Count + 1, "ic_oilgas"));

				GameObject.FindWithTag ("inv").BroadcastMessage ("AddItem", invList[invList.Count - 1].invObjName, SendMessageOptions.DontRequireReceiver);
		 		GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("generator_text18"), SendMessageOptions.DontRequireReceiver);
			}
		}


	}

	void show () {
		// Set here and cleared only by Trigger; until then further show calls are ignored, and
		// hide is ignored too because it goes through show.
		if (!invTrigger) {
			invTrigger = true;

			if (invShow == 0) {
				invShow = 1;
				GameObject.Find ("Inventory").GetComponent<Animation> ().Play ("ShowInv");
			} else {
				invShow = 0;
				GameObject.Find ("Inventory").GetComponent<Animation> ().Play ("HideInv");
			}
		}
	}
	void hide () {
		if (invShow == 1)
			show ();
	}
	void Trigger () {
		invTrigger = false;
	}

	void checkLight (int vkl) {
		GameObject.Find("lightOnOff").GetComponent<AudioSource>().Play();
		if (GameObject.Find ("fonBlack") != null) {
			if (vkl == 1) {
				GameObject.Find ("fonBlack").GetComponent<SpriteRenderer> ().color = new Color (0f, 0f, 0f, 0.6f);
				GameObject.Find ("Script").BroadcastMessage ("colOn", SendMessageOptions.DontRequireReceiver);
				// The first light-on at progress 43 advances progress to 44, so this step runs
				// once.
				if (MainScript.GamePorgress == 43) {
					MainScript.GamePorgress++;
					GameObject.Find ("Script").BroadcastMessage ("showBut", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("lightOnText", SendMessageOptions.DontRequireReceiver);
				}
			} else {
				GameObject.Find ("fonBlack").GetComponent<SpriteRenderer> ().color = new Color (0f, 0f, 0f, 0.95f);
				GameObject.Find ("Script").BroadcastMessage ("colOff", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Started by name from pushInv.
	/// </summary>
	IEnumerator camera () {
		yield return new WaitForSeconds (2f);
		cameraOn = false;
	}
}
