/*
 * Handles presses on one keypad button of the code lock; the button object's name is the character
 * it types. Each press appends to the shared StoikaIn2.codeTumba and lights one indicator per
 * character. At the fourth character the code is checked against a value chosen by the active
 * scene's build index, and the OpenLock or CloseLock coroutine plays the result. A correct code
 * advances progress and removes the lock; a wrong one flashes and clears the buffer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pushButLock : MonoBehaviour {

	// Каждой кнопке назначить группу collision2D и коллайдер collider2D
	// Использ в ОнКликДаун

	void OnMouseDown () {
		// Restores an empty buffer so the length checks below never run on null.
		if (StoikaIn2.codeTumba == null) {
			StoikaIn2.codeTumba = string.Empty;

		}
		// Input is taken only while fewer than four characters are typed.
		if (StoikaIn2.codeTumba.ToCharArray ().Length < 4) {
			// The integer overload of Random.Range excludes its upper bound, so index is 1 or 2
			// and one of two click sounds plays.
			int index = Random.Range (1, 3);
			if (index == 1) {
				GameObject.Find ("pushBut1").GetComponent<AudioSource> ().Play ();
			}
			if (index == 2) {
				GameObject.Find ("pushBut2").GetComponent<AudioSource> ().Play ();
			}

			StoikaIn2.codeTumba += this.gameObject.name;
			print (StoikaIn2.codeTumba);

			// Indicator N lights for the Nth character; e.g. after pressing 1 then 9 the buffer is
			// "19" and openLock2 turns on.
			if (StoikaIn2.codeTumba.ToCharArray().Length == 1) {
				GameObject.Find("openLock1").GetComponent<SpriteRenderer> ().enabled = true;
			}
			if (StoikaIn2.codeTumba.ToCharArray().Length == 2) {
				GameObject.Find("openLock2").GetComponent<SpriteRenderer> ().enabled = true;
			}
			if (StoikaIn2.codeTumba.ToCharArray().Length == 3) {
				GameObject.Find("openLock3").GetComponent<SpriteRenderer> ().enabled = true;
			}
			if (StoikaIn2.codeTumba.ToCharArray().Length == 4) {
				GameObject.Find("openLock4").GetComponent<SpriteRenderer> ().enabled = true;
			}
		}
		// Runs right after the fourth character. The second append raises the length to five, so
		// neither block runs on later presses while a coroutine plays; CloseLock later empties the
		// buffer, and after OpenLock the lock is destroyed.
		if (StoikaIn2.codeTumba.ToCharArray().Length == 4) {
			// Each code counts only in its own scene: "1945" at build index 6, "1929" at build
			// index 2; any other scene takes the wrong-code path.
			if (((StoikaIn2.codeTumba=="1945")&&(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex==6))||
				((StoikaIn2.codeTumba=="1929")&&(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex==2))) {
				StartCoroutine ("OpenLock");
			} else {
				StartCoroutine ("CloseLock");
			}
			StoikaIn2.codeTumba += this.gameObject.name;
		}
	}











	/// <summary>
	/// Blinks the four indicators once, plays the success sound, then a second later opens the
	/// reward for the current scene, 2.0 seconds in all.
	/// </summary>
	IEnumerator OpenLock() {
		yield return new WaitForSeconds (0.5f);
		GameObject.Find("openLock1").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find("openLock2").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find("openLock3").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find("openLock4").GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.5f);
		GameObject.Find("openLock1").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find("openLock2").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find("openLock3").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find("openLock4").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("passRight").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (1.0f);
		GameObject.Find ("safeOpen").GetComponent<AudioSource> ().Play ();
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex==6) {
			UnityEngine.Analytics.Analytics.CustomEvent("act1OpenStoikaSafe");
			ShowBox ();
		} else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex==2) {
			UnityEngine.Analytics.Analytics.CustomEvent("act7Open202Safe");
			openSafe ();
		}
	}

	/// <summary>
	/// Blinks the indicators twice with the wrong-code sound, leaves them off, and empties the
	/// buffer 2.0 seconds after the fourth press (0.5 + 0.25 × 4 + 0.5); until then presses are
	/// ignored.
	/// </summary>
	IEnumerator CloseLock() {
		UnityEngine.Analytics.Analytics.CustomEvent("act1WrongPass");
		yield return new WaitForSeconds (0.5f);
		GameObject.Find("openLock1").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find("openLock2").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find("openLock3").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find("openLock4").GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.25f);
		GameObject.Find("openLock1").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find("openLock2").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find("openLock3").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find("openLock4").GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (0.25f);
		GameObject.Find("openLock1").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find("openLock2").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find("openLock3").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find("openLock4").GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.25f);
		GameObject.Find("openLock1").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find("openLock2").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find("openLock3").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find("openLock4").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("passWrong").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.25f);
		GameObject.Find("openLock1").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find("openLock2").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find("openLock3").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find("openLock4").GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.5f);
		StoikaIn2.codeTumba = string.Empty;

	}

	/// <summary>
	/// Stage 2 is set before broadcasting colOn so that colOn enables the box and skips the lock,
	/// whose guard needs a stage below 2.
	/// </summary>
	void ShowBox() {

		// ContrlPanel - вкл элементы и текст - блюр офф
		GameObject.Find("ContrlPanel").BroadcastMessage("blurOff",SendMessageOptions.DontRequireReceiver);
		GameObject.Find("safe").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("BoxClose").GetComponent<SpriteRenderer> ().enabled = true;
		MainScript.GamePorgress = 2;
		GameObject.Find ("Script").BroadcastMessage ("colOn", SendMessageOptions.DontRequireReceiver);


		GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaIn_text3"),SendMessageOptions.DontRequireReceiver);

		Destroy (GameObject.Find ("lock"));
	}

	/// <summary>
	/// Stage 54 is above 2, so the following colOn enables the safe and skips the doll and lock
	/// lines.
	/// </summary>
	void openSafe (){
		GameObject.Find("ContrlPanel").BroadcastMessage("blurOff",SendMessageOptions.DontRequireReceiver);
		MainScript.GamePorgress = 54; // Открыл сейфв камере 202, взял ключ
		but202.findSecKey202 = 1;
		GameObject.Find ("Script").BroadcastMessage ("colOn", SendMessageOptions.DontRequireReceiver);


		GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaIn_text4"),SendMessageOptions.DontRequireReceiver);

		Destroy (GameObject.Find ("lock"));
	}


}
