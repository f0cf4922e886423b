/*
 * Sets up a scene that fades in, hides every menu button, plays the pianoDrop sound, logs
 * act1SawDeadman and sets shared progress to 8, then shows the first text with a skip button.
 * ScaneText, when it receives 1, shows the second text, plays the Act1End animation and plays
 * headNoise.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class LadderIn1 : MonoBehaviour {

	void Start () {
		GameObject.Find ("Black").GetComponent<Animation>().Play("ScaneIn");

		GameObject.Find ("ContrlPanel").BroadcastMessage ("HideMenuAll", SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("pianoDrop").GetComponent<AudioSource>().Play();
		Analytics.CustomEvent ("act1SawDeadman");
		// LadderIn2 reads this value: from 8 on, its middle button targets LadderIn1(16) rather
		// than LadderIn1(10).
		MainScript.GamePorgress = 8;

		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("ladder1_text1"), SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showButSkip", SendMessageOptions.DontRequireReceiver);

		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	}

	void ScaneText (int SkipText) {
		// Any value other than 1 is ignored.
		if (SkipText == 1){
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("ladder1_text2"), SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("White").GetComponent<Animation>().Play("Act1End");
			GameObject.Find("headNoise").GetComponent<AudioSource>().Play();
		}
	}
}
