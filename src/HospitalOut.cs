using UnityEngine;

/// <summary>
/// Outside the hospital. The revolver is handed out on the first visit only, and a revolver already
/// held is never added again.
/// </summary>
public class HospitalOut : MonoBehaviour {

	private void Start () {
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");

		int rev = 0;
		inventory.invList.ForEach (item => {
			if (item.invObjName == "ic_revolver")
				rev = 1;
		});
		if (rev == 0) {
			inventory.invList.Add (new invBase (inventory.invList.Count + 1, "ic_revolver"));
			GameObject.FindWithTag ("inv").BroadcastMessage ("AddItem", inventory.invList [inventory.invList.Count - 1].invObjName, SendMessageOptions.DontRequireReceiver);
		}
		// The arrays b, i and p hold label and "Scene(index)" target pairs for three buttons: back
		// to the car, into the entrance, and to the left side.
		object[] b = new object[2] { null, null };
		object[] i = new object[2] { null, null };
		object[] p = new object[2] { null, null };

		b[0] = LocalizationManager.instance.GetLocalizedValue("detective1_but2");
		i[0] = LocalizationManager.instance.GetLocalizedValue("detective4_but1");
		p[0] = LocalizationManager.instance.GetLocalizedValue("detective4_but2");

		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text16"), SendMessageOptions.DontRequireReceiver);
		b[1] = "CarBack(15)";
		i[1] = "HospitalIn(52)";
		p[1] = "HospitalLeft(51)";
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut1", b, SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", i, SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut5", p, SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	}

}
