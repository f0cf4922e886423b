/*
 * Plays a timed opening sequence. Start fades in the Black overlay and, after five seconds, shows
 * the first localized text with a skip button on the control panel. ScaneText takes a step number
 * from 1 to 4 and shows the matching text, voice, answer buttons or sound. Step 4 starts
 * ShowPaxton, which runs animations on fixed delays and ends by loading scene 201(1). Every object
 * is found by name, so each named object must exist in the scene when its step runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine ("TimeToText");
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("WakeUp");
	}	

	IEnumerator TimeToText()  {        
		// The first text and the skip button appear together after this 5-second wait, so the
		// player cannot advance any earlier.
		yield return new WaitForSeconds (5f);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("intro_text1")); 
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showButSkip"); 
	}

	/// <summary>
	/// Each value of SkipText runs one separate block, and values outside 1 to 4 do nothing. The
	/// two arrays are filled only in step 2.
	/// </summary>
	void ScaneText(int SkipText) {
		object[] answBut1 = new object[2];
		object[] answBut2 = new object[2];

		if (SkipText == 1) {			
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("intro_text2")); 
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showButSkip"); 
		}

		if (SkipText == 2) {
			// When the localized continue text equals this fixed string, the doctor1 clip is
			// loaded; for any other value, doc_eng1 is loaded.
			if (LocalizationManager.instance.GetLocalizedValue ("continue") == "Продолжить") {
				GameObject.Find("doctorVoice").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Hospital/Act1/201/Sounds/doctor1");
			} else {
				GameObject.Find("doctorVoice").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Hospital/Act1/201/Sounds/doc_eng1");
			}

			// The clip is assigned before Play so that the chosen track is the one that plays;
			// step 3 stops this same source.
			GameObject.Find ("doctorVoice").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("intro_text3")); 
			answBut1[0] = LocalizationManager.instance.GetLocalizedValue ("intro_but1");
			answBut2[0] = LocalizationManager.instance.GetLocalizedValue ("intro_but2");
			// Each answer payload holds the localized label at index 0 and the string "1" at index
			// 1.
			answBut1[1] = "1";
			answBut2[1] = "1";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showAnswBut1", answBut1); 
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showAnswBut2", answBut2); 
		}

		if (SkipText == 3) {			
			GameObject.Find ("doctorVoice").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("intro_text4")); 
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showButSkip"); 
		}

		if (SkipText == 4) {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("intro_text5")); 
			// The scream sound starts at once, while ShowPaxton waits 3 seconds before its first
			// animation.
			GameObject.Find ("ScreamerPaxton").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("ShowPaxton");
		}
	}

	/// <summary>
	/// Time from the start to the scene load is 3 + 1 + 0.5 + 1 + 3 + 1 + 5 = 14.5 seconds.
	/// </summary>
	IEnumerator ShowPaxton() {
		yield return new WaitForSeconds (3f);
		GameObject.Find ("Doctor").GetComponent<Animation> ().Play ("ShowHand");
		yield return new WaitForSeconds (1f);
		// A sorting order of 70 draws the hand in front of sprites in the same layer that have a
		// lower order.
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().sortingOrder = 70;
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");
		yield return new WaitForSeconds (1f);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls");
		// Doctor is destroyed one second after ScaneOut starts, before ScaneIn and Doctor2's
		// animation begin.
		Destroy (GameObject.Find ("Doctor"));
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		GameObject.Find ("Doctor2").GetComponent<Animation> ().Play ("ShowPaxton");
		yield return new WaitForSeconds (3f);
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");   
		yield return new WaitForSeconds (1f);
		GameObject.Find ("GameName").GetComponent<Animation> ().Play ("ShowGameName");
		// Doctor2 is destroyed right after the game-name animation starts; the scene load follows
		// 5 seconds later.
		Destroy (GameObject.Find ("Doctor2"));
		yield return new WaitForSeconds (5f);
		SceneManager.LoadScene ("201(1)");
	}
}
