/*
 * Sets up the hospital entrance from the shared MainScript.GamePorgress value and finishes the
 * lock when it is opened. Start uses progress to remove planks already pried off, to enable or
 * remove the lock and door, and to pick the intro text and navigation buttons. Progress 64 and 65
 * each mean one plank is gone, 66 means both are gone, and 67 or more means the lock is open.
 * colSwitch flips the scene's colliders, and a second call puts them back.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class HospitalIn : MonoBehaviour {

	private void Start () {
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		// wood1 is gone at 64, when it was the first plank pried, and from 66 on; at 65 only wood2
		// was pried, so wood1 stays.
		if (MainScript.GamePorgress > 65 || MainScript.GamePorgress == 64)
			Destroy (GameObject.Find ("wood1"));
		if (MainScript.GamePorgress > 65 || MainScript.GamePorgress == 65)
			Destroy (GameObject.Find ("wood2"));		
		// At exactly 66 both planks are off but the lock is still shut, so the lock and door
		// become clickable.
		if (MainScript.GamePorgress == 66) {
			GameObject.Find ("lock").GetComponent<BoxCollider2D> ().enabled = true;
			GameObject.Find ("door").GetComponent<PolygonCollider2D> ().enabled = true;
		}
		// From 67 on the lock is already open, so it is removed outright instead of replaying its
		// hide animation.
		if (MainScript.GamePorgress > 66) {
			Destroy (GameObject.Find ("lock"));
			showBut ();
		}
		// Each array holds a label and a "Scene(index)" target: but3 leads to the left side and
		// but2 back outside.
		object[] but2 = new object[2];
		object[] but3 = new object[2] { null, null };

		but3[0] = LocalizationManager.instance.GetLocalizedValue("detective4_but2");
		but2[0] = LocalizationManager.instance.GetLocalizedValue("detective4_but3");

		// The text follows progress: text24 below 66, text25 at 66, and text26 from 67 on.
		if (MainScript.GamePorgress < 66)
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text24"), SendMessageOptions.DontRequireReceiver);
		else if (MainScript.GamePorgress < 67)
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text25"), SendMessageOptions.DontRequireReceiver);
		else
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text26"), SendMessageOptions.DontRequireReceiver);

		but3[1] = "HospitalLeft(51)";
		but2[1] = "HospitalOut(50)";
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut2", but2, SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut3", but3, SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Enables the door and adds the "Exit(22)" button; it is called from Start from progress 67
	/// on and from WinGame, and is reached by message from the revolver branch.
	/// </summary>
	void showBut() {
		GameObject.Find ("door").GetComponent<PolygonCollider2D> ().enabled = true;
		object[] but4 = new object[2];

		but4[0] = LocalizationManager.instance.GetLocalizedValue("but_enter");
		but4[1] = "Exit(22)";
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", but4, SendMessageOptions.DontRequireReceiver);
	}

	public void WinGame () {
		object[] itemInfo = new object[2];
		itemInfo [ 0 ] = "ic_wire2";
		// Finds the inventory number of ic_wire2 to remove. If none is held, itemInfo[1] stays
		// null, and if several entries match, the last one wins.
		inventory.invList.ForEach (item => {
		if (item.invObjName == "ic_wire2")
			itemInfo [ 1 ] = "" + item.invObjNum;
		});
		GameObject.FindWithTag ("inv").BroadcastMessage ("DelItem", itemInfo, SendMessageOptions.DontRequireReceiver);
		MainScript.GamePorgress = 67;
		showBut ();
		GameObject.Find ("lock").GetComponent<Animation> ().Play ("hideLock");
		GameObject.Find ("lock").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text27"), SendMessageOptions.DontRequireReceiver);
	}
	public void colSwitch () {
		// Each collider is set to the opposite of isActiveAndEnabled, so two calls restore the
		// first state as long as the objects stay active.
		GameObject.Find ("window1").GetComponent<BoxCollider2D> ().enabled = !GameObject.Find ("window1").GetComponent<BoxCollider2D> ().isActiveAndEnabled;
		GameObject.Find ("window2").GetComponent<BoxCollider2D> ().enabled = !GameObject.Find ("window2").GetComponent<BoxCollider2D> ().isActiveAndEnabled;
		GameObject.Find ("lock").GetComponent<BoxCollider2D> ().enabled = !GameObject.Find ("lock").GetComponent<BoxCollider2D> ().isActiveAndEnabled;
		GameObject.Find ("door").GetComponent<PolygonCollider2D> ().enabled = !GameObject.Find ("door").GetComponent<PolygonCollider2D> ().isActiveAndEnabled;
	}

}
