using UnityEngine;

public class LadderOut2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject.Find ("Black").GetComponent<Animation>().Play("ScaneIn");

		object[] temp1 = new object[2];
		object[] temp2 = new object[2];
		object[] temp3 = new object[2];

		// The stand button only appears after the stand has been examined in the hall, which sets
		// showStoika to 1.
		if(hall2.showStoika == 1){
			temp1[0] = LocalizationManager.instance.GetLocalizedValue("hall2_but5");
			temp1[1] = "StoikaOut2(5)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut1", temp1, SendMessageOptions.DontRequireReceiver);
		}
		
		temp2[0] = LocalizationManager.instance.GetLocalizedValue("201_but1");
		temp3[0] = LocalizationManager.instance.GetLocalizedValue("ladderOut2_but1");
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("ladderOut2_text1"), SendMessageOptions.DontRequireReceiver);
		temp2[1] = "Hall2(4)";
		temp3[1] = "LadderIn2(9)";
		
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", temp2, SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut5", temp3, SendMessageOptions.DontRequireReceiver);

		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	}
}
