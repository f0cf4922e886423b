/*
 * Chooses between two endings when the final room loads, by progress and two flags from other
 * scene classes. Below 67 it removes fon2 and runs showWoods, a timed cutscene that ends by
 * assigning act and progress and loading ActChange. Otherwise it removes fon; if either flag is 1
 * it clears the characters and ScaneAway loads the end scene after twelve seconds, and if not the
 * room waits for the paxtonDet tap handled in finalRoomTouch.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using SimpleJSON;

public class FinalRoom : MonoBehaviour
{

	void Start ()
	{
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		if (MainScript.GamePorgress < 67) {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
			StartCoroutine ("showWoods");
			Destroy (GameObject.Find ("fon2"));
		} else {
			Destroy (GameObject.Find ("fon"));
			GameObject.Find ("ContrlPanel").BroadcastMessage ("HideMenu", SendMessageOptions.DontRequireReceiver);
			// Either flag at 1 takes the automatic ending; with both at 0 no text is set and
			// nothing is scheduled here.
			if (RoadFinal.podmoga == 1 || Road.wantSleep == 1) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("final_text1"), SendMessageOptions.DontRequireReceiver);
				Destroy (GameObject.Find ("demien"));
				Destroy (GameObject.Find ("paxtonDet"));
				Destroy (GameObject.Find ("paxtonDet2"));
				Destroy (GameObject.Find ("paxtonDet3"));
				Destroy (GameObject.Find ("faint"));
				Destroy (GameObject.Find ("crucifix"));
				StartCoroutine ("ScaneAway");
			}
		}
		GameObject.FindWithTag ("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
	}

	IEnumerator ScaneAway ()
	{
		yield return new WaitForSeconds (9.0f);
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");
		yield return new WaitForSeconds (3.0f);
		SceneManager.LoadScene ("TheEnd(53)");
	}

	IEnumerator showWoods ()
	{
		yield return new WaitForSeconds (5.0f);
        // Picks the voice clip by comparing the localized continue caption with a fixed Cyrillic
        // string: a match loads the clip whose path ends in rus_slow, any other language the
        // eng_slow one.
        if (LocalizationManager.instance.GetLocalizedValue("continue")=="Продолжить")
        {
			GameObject.Find ("woodsSpeach").GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Hospital/Act7/Final/Sounds/woods_rus_slow");
		} else {
            GameObject.Find("woodsSpeach").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Hospital/Act7/Final/Sounds/woods_eng_slow");
		}
		GameObject.Find ("woodsSpeach").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("fon").GetComponent<Animation> ().Play ("showWoods");
		// The waits add up to 45 seconds from Start to the scene load: 5, 24, 4, 6 and 6.
		yield return new WaitForSeconds (24.0f);
		GameObject.Find ("fon").GetComponent<Animation> ().Play ("showPaxton");
		yield return new WaitForSeconds (4.0f);
		GameObject.Find ("paxLaugh").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("final_text2"), SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds (6.0f);
		GameObject.Find ("demienScream").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");
		yield return new WaitForSeconds (6.0f);
		MainScript.ChooseAct = 8;
		MainScript.GamePorgress = 59;
		SceneManager.LoadScene ("ActChange");
	}
}
