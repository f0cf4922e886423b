/*
 * Sets up the room on load and switches its clickable objects on or off by the shared
 * MainScript.GamePorgress stage. Start runs once, removing objects whose puzzle is already done
 * and choosing the hint text. colOn and colOff are reached by name through BroadcastMessage from
 * the click scripts, some of which set the stage first so these methods see it. codeTumba holds
 * the typed lock characters that the keypad and close area read and reset.
 */
using UnityEngine;

public class StoikaIn2 : MonoBehaviour {
	/// <summary>
	/// Static, so every keypad button and the close area share one typed code. Each press appends
	/// the button object's name, and the value is emptied when the lock view opens or closes or a
	/// wrong code finishes flashing.
	/// </summary>
	public static string codeTumba = string.Empty;

	void Start () {
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		// Above stage 1 the lock is solved: it is destroyed and the safe sprite is shown.
		if (MainScript.GamePorgress > 1) {
			Destroy (GameObject.Find ("lock"));
			GameObject.Find ("safe").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (MainScript.GamePorgress == 2) {
			GameObject.Find ("BoxClose").GetComponent<BoxCollider2D> ().enabled = true;
			GameObject.Find ("BoxClose").GetComponent<SpriteRenderer> ().enabled = true;
		}
		// From stage 3 on the doll and box are removed and only the safe stays clickable; a stage
		// such as 54 also lands here.
		if (MainScript.GamePorgress > 2) {
			Destroy (GameObject.Find ("doll"));
			Destroy (GameObject.Find ("BoxClose"));
			GameObject.Find ("safe").GetComponent<BoxCollider2D> ().enabled = true;
		}
		// Stages 0 to 2 share one description and every later stage gets the other.
		if (MainScript.GamePorgress < 3) {
			GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaIn_text5"),SendMessageOptions.DontRequireReceiver);
		} else {
			GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaIn_text6"),SendMessageOptions.DontRequireReceiver);
		}
		// BroadcastMessage passes a single argument, so the label and its action string travel
		// together in one object array.
		object[] args = { LocalizationManager.instance.GetLocalizedValue ("stoikaIn_but1"), "StoikaOut2(5)" };
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut3",args,SendMessageOptions.DontRequireReceiver);

		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Each guarded line touches an object only at stages where it still exists, because
	/// GameObject.Find returns null for a destroyed object and calling GetComponent on null throws;
	/// e.g. at stage 3 the doll is gone, so its line is skipped.
	/// </summary>
	void colOn() {
		if (MainScript.GamePorgress < 3) {
			GameObject.Find ("doll").GetComponent<BoxCollider2D> ().enabled = true;
		}
		if (MainScript.GamePorgress < 2) {
			GameObject.Find ("lock").GetComponent<BoxCollider2D> ().enabled = true;
		}
		if (MainScript.GamePorgress == 2) {
			GameObject.Find ("BoxClose").GetComponent<BoxCollider2D> ().enabled = true;
		}
		if (MainScript.GamePorgress > 2) {
			GameObject.Find ("safe").GetComponent<BoxCollider2D> ().enabled = true;
		}
		GameObject.Find ("monitor").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("stakan").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("stul").GetComponent<PolygonCollider2D> ().enabled = true;
		GameObject.Find ("list").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("plakat2").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("lampa").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("photoSmall").GetComponent<BoxCollider2D> ().enabled = true;
	}

	/// <summary>
	/// Used while a close-up is open, so clicks cannot reach the room behind it; keep its stage
	/// guards matching colOn.
	/// </summary>
	void colOff() {
		if (MainScript.GamePorgress < 3) {
			GameObject.Find ("doll").GetComponent<BoxCollider2D> ().enabled = false;
		}
		if (MainScript.GamePorgress < 2) {
			GameObject.Find ("lock").GetComponent<BoxCollider2D> ().enabled = false;
			GameObject.Find ("doll").GetComponent<BoxCollider2D> ().enabled = false;
		}
		if (MainScript.GamePorgress == 2) {
			GameObject.Find ("BoxClose").GetComponent<BoxCollider2D> ().enabled = false;
		}
		if (MainScript.GamePorgress > 2) {
			GameObject.Find ("safe").GetComponent<BoxCollider2D> ().enabled = false;
		}
		GameObject.Find ("monitor").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("stakan").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("stul").GetComponent<PolygonCollider2D> ().enabled = false;
		GameObject.Find ("list").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("plakat2").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("lampa").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("photoSmall").GetComponent<BoxCollider2D> ().enabled = false;
	}

	/// <summary>
	/// Toggles the twelve keypad colliders (0 to 9, z, x) and the close area; butOff reverses the
	/// same set.
	/// </summary>
	void butOn() {
		GameObject.Find ("lock/0").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("lock/1").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("lock/2").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("lock/3").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("lock/4").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("lock/5").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("lock/6").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("lock/7").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("lock/8").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("lock/9").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("lock/z").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("lock/x").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("closeCollider").GetComponent<PolygonCollider2D> ().enabled = true;
	}

	void butOff() {
		GameObject.Find ("lock/0").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("lock/1").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("lock/2").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("lock/3").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("lock/4").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("lock/5").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("lock/6").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("lock/7").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("lock/8").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("lock/9").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("lock/z").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("lock/x").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("closeCollider").GetComponent<PolygonCollider2D> ().enabled = false;
	}




}
