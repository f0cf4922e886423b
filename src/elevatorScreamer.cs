/*
 * Runs a timed elevator sequence that ends in a screamer. It lives on an object kept across scene
 * loads, so the sequence goes on while the player changes scenes. startSound plays a chain of
 * elevator clips and moves LiftIn1.stageNum to 2 and back to 1. It then sets startEleScreamer and
 * branches on the active scene's build index. In two of the branches it starts showScreamer, which
 * hides the controls, plays the screamer animation and sound, and broadcasts Death.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class elevatorScreamer : MonoBehaviour {

	/// <summary>
	/// Set true once the elevator has arrived back, just before the scene branch.
	/// </summary>
	public static bool startEleScreamer;
	private static elevatorScreamer _instance;
	// Use this for initialization
	void Start () {
		// The first instance keeps itself; any later copy, such as one from re-entering the scene,
		// destroys its own object.
		if (!_instance) {
			_instance = this;
		}else{
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}

	IEnumerator startSound () {
        UnityEngine.Analytics.Analytics.CustomEvent("act5StartElevatorScreamer");
        GetComponent<AudioSource> ().Play ();
		GameObject.Find ("ContrlPanel").BroadcastMessage ("HideMenuAll", SendMessageOptions.DontRequireReceiver);
		// The waits add up to 10 + 1 + 10 + 3 + 10 + 1 = 35 seconds from the start to the scene
		// branch below.
		yield return new WaitForSeconds(10f);
		LiftIn1.stageNum = 2;
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("archive_text22"), SendMessageOptions.DontRequireReceiver);
		GetComponent<AudioSource> ().Stop ();
		// Volume and loop are reset with each clip change because every sound in the sequence
		// reuses the same AudioSource.
		GetComponent<AudioSource> ().clip = (AudioClip) Resources.Load ("Hospital/Act3/LiftIn/Sounds/1f_elevator_arrived");
		GetComponent<AudioSource> ().volume = 0.2f;
		GetComponent<AudioSource> ().loop = false;
		GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(1f);
		GetComponent<AudioSource> ().clip = (AudioClip) Resources.Load ("Hospital/Act3/Lift1/Sounds/1f_elevator_open");
		GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(10f);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("archive_text23"), SendMessageOptions.DontRequireReceiver);
		GetComponent<AudioSource> ().clip = (AudioClip)Resources.Load ("Hospital/Act3/Lift1/Sounds/1f_elevator_close");
		GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(3f);
		GetComponent<AudioSource> ().clip = (AudioClip)Resources.Load ("Hospital/Act5/Archive/Sounds/1f_elevator_go_distant");
		GetComponent<AudioSource> ().volume = 0.5f;
		GetComponent<AudioSource> ().loop = true;
		GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(10f);
		LiftIn1.stageNum = 1;
		GetComponent<AudioSource> ().Stop ();
		GetComponent<AudioSource> ().clip = (AudioClip) Resources.Load ("Hospital/Act3/LiftIn/Sounds/1f_elevator_arrived");
		GetComponent<AudioSource> ().volume = 0.2f;
		GetComponent<AudioSource> ().loop = false;
		GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(1f);
		startEleScreamer = true;
		// Scenes 21 and 18 both end in showScreamer(2) after their own text and sounds. Any other
		// scene only plays the door-open clip.
		if (SceneManager.GetActiveScene().buildIndex == 21) {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("archive_text24"), SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("fon").GetComponent<Animation> ().Play();
			GameObject.Find ("liftOpen").GetComponent<AudioSource> ().Play();
			yield return new WaitForSeconds(3f);
			// Started by name with argument 2, which selects the animation showPaxton2.
			StartCoroutine ("showScreamer", 2);
		} else if (SceneManager.GetActiveScene ().buildIndex != 18) {
			GetComponent<AudioSource> ().clip = (AudioClip) Resources.Load ("Hospital/Act3/Lift1/Sounds/1f_elevator_open");
			GetComponent<AudioSource> ().Play ();
		} else {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("archive_text25"), SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds(3f);
			GameObject.Find ("doorOpen").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds(1f);
			StartCoroutine ("showScreamer", 2);
		}
		print ("DEAD");
	}
	IEnumerator showScreamer(int num){
        UnityEngine.Analytics.Analytics.CustomEvent("act5ShowElevatorScreamer");
        GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
		// The animation name is built from num, so num 2 plays showPaxton2.
		GetComponent<Animation > ().Play ("showPaxton"+num);
		GetComponent<AudioSource> ().clip = (AudioClip) Resources.Load ("Hospital/Act1/LadderIn3/Sounds/dude_screamer");
		GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(3f);
		// Death is broadcast 3 seconds after the screamer starts, leaving it time to play.
		GameObject.Find ("ContrlPanel").BroadcastMessage ("Death", SendMessageOptions.DontRequireReceiver);
	}
}
