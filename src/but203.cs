/*
 * Sets up room 203 on scene start from MainScript.GamePorgress and findSecKey203, and holds
 * helpers that other scripts call by broadcast. Below progress 4, Show slides the plate in after
 * five seconds and raises progress to 4. From progress 4 on, the plate is placed directly and the
 * look-under-bed button appears at once. At progress 5, or when findSecKey203 is 1, one of the two
 * keys is made visible and clickable. colOn and colOff switch the room's colliders and are called
 * by name from tarelka while a key is shown close up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class but203 : MonoBehaviour {
	/// <summary>
	/// Starts at 0. tarelka sets it to 1 when the photo is placed on the plate and to 2 when key2
	/// is taken.
	/// </summary>
	public static int findSecKey203 = 0;

	// Use this for initialization
	void Start (){
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		object[] but4 = new object[2];
		but4 [0] = LocalizationManager.instance.GetLocalizedValue ("but_exit");
		but4 [1] = "Hall2(4)";
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", but4);

		if (MainScript.GamePorgress < 4) {			
			StartCoroutine ("Show");
			GameObject.Find ("shuffle").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("pianoDrop").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("203_text1"));
		} else {
			// Show does not run on this path, so the plate's collider, position and scale are set
			// here directly.
			GameObject.Find ("tarelka").GetComponent<BoxCollider2D> ().enabled = true;
			GameObject.Find ("tarelka").transform.localPosition = new Vector3 (-0.29f, -0.865f, 0f);
			GameObject.Find ("tarelka").transform.localScale = new Vector3 (1f, 1f, 1f);
			lookUnderBed ();
			if (MainScript.GamePorgress == 4) {				
				GameObject.Find ("shuffle").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("203_text2"));
			} else if (MainScript.GamePorgress == 5 || but203.findSecKey203 == 1) {
                if (MainScript.GamePorgress == 5)
                {
                    GameObject.Find("key").GetComponent<BoxCollider2D>().enabled = true;
			        GameObject.Find ("key").GetComponent<SpriteRenderer> ().enabled = true;
                }
                else
                {
                    GameObject.Find("key2").GetComponent<BoxCollider2D>().enabled = true;
                    GameObject.Find("key2").GetComponent<SpriteRenderer>().enabled = true;
                }
                GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("203_text3"));
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("203_text4"));
			}
		}

		GameObject.FindWithTag ("FonSound").BroadcastMessage("Check");
	}	

	/// <summary>
	/// Adds the look-under-bed button with the 203_but1 label; tarelka's key clicks broadcast
	/// Hidebut with 3.
	/// </summary>
	void lookUnderBed() {
		object[] but3 = new object[2];
		but3 [0] = LocalizationManager.instance.GetLocalizedValue ("203_but1");
		but3 [1] = "Hall2(4)";
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut3", but3);
	}

	/// <summary>
	/// Runs only when Start saw progress below 4. After 5 seconds it sets progress to 4, so a later
	/// visit takes Start's else branch.
	/// </summary>
	IEnumerator Show ()  {
		yield return new WaitForSeconds (5f);
		lookUnderBed ();
		GameObject.Find ("fon").GetComponent<Animation> ().Play ("ShowTarelka");
		GameObject.Find ("plateSlide").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("tarelka").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("203_text5"));
		MainScript.GamePorgress = 4;
	}

	/// <summary>
	/// Hides the controls and zooms the camera. The screamer sound plays 5 seconds later, and Death
	/// is broadcast 1.6 seconds after that, 6.6 seconds in all.
	/// </summary>
	IEnumerator SreamerStart() {
        // Событие для Аналитика - залезли под кровать и увидели страшный смайл
        Analytics.CustomEvent("act1ScreamerUnderBed");

        GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls");
		GameObject.Find ("Main Camera").GetComponent<Animation> ().Play ("CameraZoom");
		yield return new WaitForSeconds (5f);
		GameObject.Find ("screamer").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (1.6f);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("Death");
	}

	/// <summary>
	/// Enables the eight room colliders. Unlike colOff, it leaves tarelka, key and key2 as they
	/// are.
	/// </summary>
	void colOn() {
		GameObject.Find ("butilka").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("utka").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("okno").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("plakat").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("nadpisi").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("nadpisi2").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("nadpisi3").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("nadpisi4").GetComponent<BoxCollider2D> ().enabled = true;
	}

	/// <summary>
	/// Disables the same eight colliders plus tarelka, key and key2. tarelka's wait1 turns the
	/// clicked key's collider back on after one second so it can take the second click.
	/// </summary>
	void colOff() {
		GameObject.Find ("butilka").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("utka").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("okno").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("plakat").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("nadpisi").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("nadpisi2").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("nadpisi3").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("nadpisi4").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("tarelka").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("key").GetComponent<BoxCollider2D> ().enabled = false;
        GameObject.Find("key2").GetComponent<BoxCollider2D>().enabled = false;
    }	
}
