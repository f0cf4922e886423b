/*
 * Sets up a landing scene that fades in, shows its text, and offers buttons to Hall2(4) and
 * LadderIn2(9). A third button to StoikaOut2(5) appears once hall2.showStoika is 1, which
 * hall2Touch sets on the first stoika click.
 */
using UnityEngine;

public class LadderOut2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject.Find ("Black").GetComponent<Animation>().Play("ScaneIn");

		object[] but1 = new object[2];
		object[] but4 = new object[2];
		object[] but5 = new object[2];

		// While the flag is 0, no showBut1 message is sent at all.
		if(hall2.showStoika == 1){
			but1[0] = LocalizationManager.instance.GetLocalizedValue("hall2_but5");
			but1[1] = "StoikaOut2(5)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut1", but1, SendMessageOptions.DontRequireReceiver);
		}
		
		but4[0] = LocalizationManager.instance.GetLocalizedValue("201_but1");
		but5[0] = LocalizationManager.instance.GetLocalizedValue("ladderOut2_but1");
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("ladderOut2_text1"), SendMessageOptions.DontRequireReceiver);
		but4[1] = "Hall2(4)";
		but5[1] = "LadderIn2(9)";
		
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", but4, SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut5", but5, SendMessageOptions.DontRequireReceiver);

		// With DontRequireReceiver, Check raises no error when nothing under the FonSound-tagged
		// object handles it.
		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	}
}
