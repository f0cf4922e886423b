using UnityEngine;

public class LadderIn2 : MonoBehaviour {

	void Start () {
		GameObject.Find ("Black").GetComponent<Animation>().Play("ScaneIn");

		// Each button takes a pair: label text and a target string in the form scene(number).
		object[] temp1 = new object[2];
		object[] temp2 = new object[2];
		object[] temp3 = new object[2];
		
		temp1[0] = LocalizationManager.instance.GetLocalizedValue("ladderOut2_but4");
		temp2[0] = LocalizationManager.instance.GetLocalizedValue("ladderOut2_but2");
		temp3[0] = LocalizationManager.instance.GetLocalizedValue("ladderOut2_but3");
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("ladderOut2_text7"), SendMessageOptions.DontRequireReceiver);

		temp1[1] = "LadderOut2(8)";
		// Before progress 8 the down button leads to LadderIn1(10), afterwards to LadderIn1(16).
		if(MainScript.GamePorgress < 8){	
			temp2[1] = "LadderIn1(10)";
		} else {
			temp2[1] = "LadderIn1(16)";
		}
		temp3[1] = "LadderIn3(30)";

		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut1", temp1, SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut5", temp2, SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", temp3, SendMessageOptions.DontRequireReceiver);

		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	}
}
