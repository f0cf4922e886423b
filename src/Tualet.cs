/*
 * Prepares the scene on load from MainScript.GamePorgress. At exactly 51 it advances progress to
 * 52 and opens straight into the kabinka4 view with a wake-up animation, sound and caption. Any
 * other value fades in, sets the background and caption, and enables the room colliders. kabinka
 * broadcasts scaneText, colOn and colOff by name to the object named Script, and with
 * DontRequireReceiver a renamed method would fail silently. Both paths end by sending Check to the
 * object tagged FonSound.
 */
using UnityEngine;

public class Tualet : MonoBehaviour {

	void Start () {
		// The 51 entry runs once: progress moves to 52 here, so any later load of this scene takes
		// the else branch.
		if (MainScript.GamePorgress == 51) {
			MainScript.GamePorgress = 52;
			GameObject.Find ("Black").GetComponent<Animation> ().Play ("WakeUp");
			// Only kabinka4's sprite and its close4 and holeIn colliders are enabled here, and
			// colOn is not called, so the room stays unclickable until close4 runs colOn.
			GameObject.Find ("kabinka4").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("close4").GetComponent<PolygonCollider2D> ().enabled = true;
			GameObject.Find ("holeIn").GetComponent<BoxCollider2D> ().enabled = true;
			GameObject.Find ("wakeUp").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text1"), SendMessageOptions.DontRequireReceiver);
		}else{
			GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
			scaneText();
			colOn();
		}
		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	}
	void scaneText(){
		// Above 23 the kabinka3 and hole objects are removed; colOn and colOff test the same
		// threshold and use kabinka4 instead, so they never reach for these objects.
		if (MainScript.GamePorgress > 23) {
			Destroy (GameObject.Find ("kabinka3"));
			Destroy (GameObject.Find ("hole"));
		} 
		// showbut is passed as one object[] argument to showBut3: slot 0 holds the localized label
		// and slot 1 the string Hall1(18).
		object[] showbut = new object[2];
		showbut [0] = LocalizationManager.instance.GetLocalizedValue("ladderOut2_but4");
		// Branch order matters because the ranges touch. 60 loads the spoiled sprite with
		// toilet_text2, and 70 loads the same sprite with toilet_text3. 30 loads the second sprite
		// with toilet_text4. 10 or 50 leave fon unchanged and show toilet_text5.
		if (MainScript.GamePorgress > 50 && MainScript.GamePorgress < 67) {
			GameObject.Find ("fon").GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("Hospital/Act3/Tualet/Pic/1f_toilet_cab_spoiled", typeof(Sprite));
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text2"), SendMessageOptions.DontRequireReceiver);
		} else if (MainScript.GamePorgress > 66) {
			GameObject.Find ("fon").GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("Hospital/Act3/Tualet/Pic/1f_toilet_cab_spoiled", typeof(Sprite));
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text3"), SendMessageOptions.DontRequireReceiver);
		} else if (MainScript.GamePorgress > 23 && MainScript.GamePorgress < 50) {
			GameObject.Find ("fon").GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("Hospital/Act3/Tualet/Pic/1f_toilet_second", typeof(Sprite));
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text4"), SendMessageOptions.DontRequireReceiver);
		} else {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("toilet_text5"), SendMessageOptions.DontRequireReceiver);
		}
		showbut [1] = "Hall1(18)";
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut3", showbut, SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// colOn and colOff switch the same set of colliders, so each view opened from kabinka can turn
	/// the room off and restore it exactly.
	/// </summary>
	void colOn(){
		GameObject.Find ("kabinka1").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("kabinka2").GetComponent<BoxCollider2D> ().enabled = true;
		if (MainScript.GamePorgress > 23) {
			GameObject.Find ("kabinka4").GetComponent<BoxCollider2D> ().enabled = true;
		} else {
			GameObject.Find ("kabinka3").GetComponent<PolygonCollider2D> ().enabled = true;
			GameObject.Find ("hole").GetComponent<BoxCollider2D> ().enabled = true;
		}
		GameObject.Find ("raka").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("mirror").GetComponent<BoxCollider2D> ().enabled = true;
	}
	void colOff(){
		GameObject.Find ("kabinka1").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("kabinka2").GetComponent<BoxCollider2D> ().enabled = false;
		if (MainScript.GamePorgress > 23) {
			GameObject.Find ("kabinka4").GetComponent<BoxCollider2D> ().enabled = false;
		} else {
			GameObject.Find ("kabinka3").GetComponent<PolygonCollider2D> ().enabled = false;
			GameObject.Find ("hole").GetComponent<BoxCollider2D> ().enabled = false;
		}
		GameObject.Find ("mirror").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("raka").GetComponent<BoxCollider2D> ().enabled = false;
	}
}
