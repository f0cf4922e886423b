/*
 * Builds a navigation menu when the scene starts. Each button is a two-element array, localized
 * label first and target string second, broadcast to ContrlPanel as showBut1, showBut5 or
 * showBut4. Only the showBut5 target changes, and it depends on shared progress.
 */
using UnityEngine;

public class LadderIn2 : MonoBehaviour {

	void Start () {
		GameObject.Find ("Black").GetComponent<Animation>().Play("ScaneIn");

		// Both slots must be filled before the matching showBut broadcast, since the array is
		// passed as one message argument.
		object[] but1 = new object[2];
		object[] but5 = new object[2];
		object[] but4 = new object[2];
		
		but1[0] = LocalizationManager.instance.GetLocalizedValue("ladderOut2_but4");
		but5[0] = LocalizationManager.instance.GetLocalizedValue("ladderOut2_but2");
		but4[0] = LocalizationManager.instance.GetLocalizedValue("ladderOut2_but3");
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("ladderOut2_text7"), SendMessageOptions.DontRequireReceiver);

		but1[1] = "LadderOut2(8)";
		// Example: progress 7 gives LadderIn1(10); progress 8, which LadderIn1 sets on start,
		// gives LadderIn1(16).
		if(MainScript.GamePorgress < 8){	
			but5[1] = "LadderIn1(10)";
		} else {
			but5[1] = "LadderIn1(16)";
		}
		but4[1] = "LadderIn3(30)";

		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut1", but1, SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut5", but5, SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", but4, SendMessageOptions.DontRequireReceiver);

		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	}
}
