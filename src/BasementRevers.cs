/*
 * Fades the scene in with the controls hidden, shows one text and a button, and after five seconds
 * WaitTime plays the words and headNoise audio and offers a second button. attackDet hides the
 * controls again, plays the camera hit and scream, and starts endAct7, which after a five-second
 * fade sets the act and progress statics and loads the ActChange scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using SimpleJSON;

public class BasementRevers : MonoBehaviour
{

	void Start ()
	{
		Analytics.CustomEvent( "act7LookBackDoor" );
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
		object[] obj = new object [2];
		obj [0] = LocalizationManager.instance.GetLocalizedValue ("hall0_but2");
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text25"), SendMessageOptions.DontRequireReceiver);

		// Slot 1 names the scene the first button leads to; the later button in WaitTime carries
		// an empty name.
		obj [1] = "Final(48)";
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut3", obj, SendMessageOptions.DontRequireReceiver);
		StartCoroutine ("WaitTime");
		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);

	}

	IEnumerator WaitTime ()
	{
		yield return new WaitForSeconds (5.0f);
		GameObject.Find ("words").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("headNoise").GetComponent<AudioSource> ().Play ();
		object[] obj = new object [2];
		obj [0] = LocalizationManager.instance.GetLocalizedValue ("hall0_but3");
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text26"), SendMessageOptions.DontRequireReceiver);
		obj [1] = string.Empty;
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", obj, SendMessageOptions.DontRequireReceiver);
	}

	void attackDet ()
	{
		Analytics.CustomEvent( "act7AttackDetective" );
		GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("Main Camera").GetComponent<Animation> ().Play ("hitMan");
		GameObject.Find ("scream").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("headNoise").GetComponent<AudioSource> ().Stop ();
		// headNoise was started by WaitTime and is stopped here so it does not run on through the
		// fade.
		StartCoroutine ("endAct7");
	}

	IEnumerator endAct7 ()
	{
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOutLong");
		yield return new WaitForSeconds (5.0f);
		// ChooseAct 8 and progress 59 are the same values showWoods in FinalRoom assigns before
		// loading ActChange.
		MainScript.ChooseAct = 8;
		MainScript.GamePorgress = 59;
		SceneManager.LoadScene ("ActChange");
	}
}
