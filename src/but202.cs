/*
 * Sets up a room whose lock, safe, key, bed and plakat colliders follow MainScript.GamePorgress
 * and findSecKey202. colOff and colOn are also sent by name from the touch script, to block and
 * restore taps while a close-up is open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class but202 : MonoBehaviour {

	public static int findSecKey202;
	void Start () {
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		colOn ();
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",  LocalizationManager.instance.GetLocalizedValue("202_text1"), SendMessageOptions.RequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", new object[]{LocalizationManager.instance.GetLocalizedValue("but_exit"), "Hall2(4)"}, SendMessageOptions.RequireReceiver);
		GameObject.FindWithTag ("FonSound").BroadcastMessage("Check", SendMessageOptions.RequireReceiver);
	}

	void colOff(){
		// Below 54, lock and safe are toggled as well. From 54 on, colOn has destroyed lock, so
		// only bed and plakat change.
		if (MainScript.GamePorgress < 54) {
			GameObject.Find ("lock").GetComponent<BoxCollider2D> ().enabled = false;
			GameObject.Find ("safe").GetComponent<PolygonCollider2D> ().enabled = false;
		}
		GameObject.Find ("bed").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("plakat").GetComponent<BoxCollider2D> ().enabled = false;
	}
	void colOn(){
		if (MainScript.GamePorgress < 54) {
			GameObject.Find ("lock").GetComponent<BoxCollider2D> ().enabled = true;
			GameObject.Find ("safe").GetComponent<PolygonCollider2D> ().enabled = true;
		}
		else {
			GameObject.Find ("openSafe").GetComponent<SpriteRenderer> ().enabled = true;
			Destroy (GameObject.Find ("lock"));
			// The key is shown only when findSecKey202 is 1. Once it is taken the value is 2, and
			// the key stays hidden.
			if (findSecKey202 ==1) {
				GameObject.Find ("key").GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("key").GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
		GameObject.Find ("bed").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("plakat").GetComponent<BoxCollider2D> ().enabled = true;
	}
}
