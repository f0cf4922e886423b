/*
 * Sets up a lift hall scene that fades in, removes the dark overlay once the lamp is lit, shows
 * text and a button to Hall2(4), and adds a StoikaOut2(5) button once hall2.showStoika is 1.
 */
using UnityEngine;

public class LiftOut2 : MonoBehaviour {

	void Start () {
		GameObject.Find ("Black").GetComponent<Animation>().Play("ScaneIn");

		// This reads the static value lampa sets, so lighting the lamp elsewhere also removes this
		// overlay.
		if(lampa.lampaLight == 1){
			Destroy(GameObject.Find ("SvetBlackLift").transform.gameObject);
		}
		object[] but1 = new object[2];
		object[] but4 = new object[2];

		but1[0] = LocalizationManager.instance.GetLocalizedValue("201_but1");
		// Here the stoika button uses slot 4, while LadderOut2 puts it in slot 1.
		if(hall2.showStoika == 1){
			but4[0] = LocalizationManager.instance.GetLocalizedValue("hall2_but5");
			but4[1] = "StoikaOut2(5)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", but4, SendMessageOptions.DontRequireReceiver);
		}
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut2_text1"), SendMessageOptions.DontRequireReceiver);
		but1[1] = "Hall2(4)";

		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut1", but1, SendMessageOptions.DontRequireReceiver);

		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	}
}
