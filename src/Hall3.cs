/*
 * Sets up a hall scene: it fades in and runs a one-time door-closing event while progress is below
 * 30. It then offers three navigation buttons, each sent to the control panel as a label and a
 * target string.
 */
using UnityEngine;

public class Hall3 : MonoBehaviour {


	void Start () {
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		// Raising progress to 30 makes the closing event run once. Later visits, or any progress
		// already at 30 or more, get only the second line.
		if (MainScript.GamePorgress < 30) {
			MainScript.GamePorgress = 30;
			// Narrows the stair door to 0.33 of its x scale together with the closing animation
			// and sound.
			GameObject.Find ("doorStair").GetComponent<Transform> ().localScale = new Vector3 (0.33f, 1, 1);
			GameObject.Find ("fon").GetComponent<Animation> ().Play ("closeDoor");
			GameObject.Find ("doorClosing").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall3_text1"), SendMessageOptions.DontRequireReceiver);
		}else{
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall3_text2"), SendMessageOptions.DontRequireReceiver);
		}
		// Each button array holds the localized label first and the target string second.
		object[] but1 = new object[2];
		object[] but4 = new object[2];
		object[] but5 = new object[2];
		but1 [0] = LocalizationManager.instance.GetLocalizedValue ("hall2_but4");
		but4 [0] = LocalizationManager.instance.GetLocalizedValue ("hall3_but1");
		but5 [0] = LocalizationManager.instance.GetLocalizedValue ("ladderOut2_but1");
		but1 [1] = "LiftIn1(23)";
		but4 [1] = "302(31)";
		but5 [1] = "LadderIn3(30)";
		GameObject.Find("ContrlPanel").BroadcastMessage ("showBut1", but1, SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage ("showBut4", but4, SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage ("showBut5", but5, SendMessageOptions.DontRequireReceiver);

		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	
	}
}
