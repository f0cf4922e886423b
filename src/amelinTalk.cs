/*
 * Runs a short scripted scene with a character. Start records an analytics event, increments
 * LiftIn1.gasButton, hides the controls and fades in. startTalk and ScaneText step through two
 * voiced lines chosen by language, each followed by a skip button. ScaneText(2) ends the talk with
 * the showVasya animation and laughter, screamerSound swaps the laugh for the scream, and
 * returnGame fades out and loads LiftIn1(23). This class calls none of these methods itself, so
 * their order is set by whatever sends them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.Analytics;

public class amelinTalk : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Analytics.CustomEvent("act7SawAmelin");
		// The counter rises on every load of this scene, so two visits add 2.
		LiftIn1.gasButton ++;
		GameObject.Find ("ContrlPanel").BroadcastMessage("HideControls",SendMessageOptions.RequireReceiver);
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
	}

	void showSound() {
		GameObject.Find ("power").GetComponent<AudioSource> ().Play ();
	}

	void startTalk() {
		// Language is chosen by comparing the localized continue label with the Russian text. Any
		// other value loads the _en clip.
		if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
			GameObject.Find ("amelin").GetComponent<AudioSource> ().clip = Resources.Load<AudioClip>("Hospital/Act7/Amelin/Sounds/player_advise_ru1");
		else
			GameObject.Find ("amelin").GetComponent<AudioSource> ().clip = Resources.Load<AudioClip>("Hospital/Act7/Amelin/Sounds/player_advise_en1");

		GameObject.Find ("amelin").GetComponent<AudioSource> ().Play ();
		GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("amelin_text1"), SendMessageOptions.RequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.RequireReceiver);
	}

	/// <summary>
	/// Only 1 and 2 do anything here; any other value is ignored.
	/// </summary>
	void ScaneText(int SkipText) {
		if (SkipText == 1) {
			if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
				GameObject.Find ("amelin").GetComponent<AudioSource> ().clip = Resources.Load<AudioClip>("Hospital/Act7/Amelin/Sounds/player_advise_ru2");
			else
				GameObject.Find ("amelin").GetComponent<AudioSource> ().clip = Resources.Load<AudioClip>("Hospital/Act7/Amelin/Sounds/player_advise_en2");

			GameObject.Find ("amelin").GetComponent<AudioSource> ().Play ();
			GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("amelin_text2"), SendMessageOptions.RequireReceiver);
			GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.RequireReceiver);
		}
		if (SkipText == 2) {
			GameObject.Find ("amelin").GetComponent<AudioSource> ().Stop ();
			GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.RequireReceiver);
			gameObject.GetComponent<Animation>().Play ("showVasya");
			GameObject.Find ("laugh").GetComponent<AudioSource> ().Play ();
		}
	}

	void screamerSound() {
		GameObject.Find ("laugh").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("screamer").GetComponent<AudioSource> ().Play ();
	}

	IEnumerator returnGame() {
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");
		// The half-second wait lets the ScaneOut fade play before the scene is replaced.
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene ("LiftIn1(23)");
	}
}
