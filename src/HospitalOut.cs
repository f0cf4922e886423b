/*
 * Sets up the area outside the hospital: it makes sure a revolver is in the inventory, shows the
 * intro text and offers three navigation buttons.
 */
using UnityEngine;

public class HospitalOut : MonoBehaviour {

	private void Start () {
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");

		int rev = 0;
		// rev becomes 1 if any entry is ic_revolver; otherwise one revolver is added, numbered
		// list count plus one, so a scene start never adds a second copy.
		inventory.invList.ForEach (item => {
			if (item.invObjName == "ic_revolver")
				rev = 1;
		});
		if (rev == 0) {
			inventory.invList.Add (new invBase (inventory.invList.Count + 1, "ic_revolver"));
			// AddItem receives the name of the entry just appended, which is the revolver.
			GameObject.FindWithTag ("inv").BroadcastMessage ("AddItem", inventory.invList [inventory.invList.Count - 1].invObjName, SendMessageOptions.DontRequireReceiver);
		}
		// The arrays but1, but4 and but5 hold label and "Scene(index)" target pairs for three buttons: back
		// to the car, into the entrance, and to the left side.
		object[] but1 = new object[2] { null, null };
		object[] but4 = new object[2] { null, null };
		object[] but5 = new object[2] { null, null };

		but1[0] = LocalizationManager.instance.GetLocalizedValue("detective1_but2");
		but4[0] = LocalizationManager.instance.GetLocalizedValue("detective4_but1");
		but5[0] = LocalizationManager.instance.GetLocalizedValue("detective4_but2");

		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text16"), SendMessageOptions.DontRequireReceiver);
		but1[1] = "CarBack(15)";
		but4[1] = "HospitalIn(52)";
		but5[1] = "HospitalLeft(51)";
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut1", but1, SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", but4, SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut5", but5, SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	}

}
