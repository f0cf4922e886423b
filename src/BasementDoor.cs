/*
 * Sets up a basement door scene on load: it fades in, then picks the backdrop, text and buttons
 * from MainScript.GamePorgress, and always offers the back button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BasementDoor : MonoBehaviour {

	public static int demienRun;
	void Start () {
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		// Above 56 the backdrop is dimmed to half-transparent black, below 67 text16 is shown and
		// otherwise text17, and above 57 the enter button appears. For example, progress 58 gives
		// the dimmed backdrop, text16 and both buttons.
		if (MainScript.GamePorgress > 56)
			GameObject.Find ("fonBlack").GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 0.5f);

		if (MainScript.GamePorgress < 67) {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text16"), SendMessageOptions.RequireReceiver);
		} else
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text17"), SendMessageOptions.RequireReceiver);
		if (MainScript.GamePorgress > 57) {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut3", new object[]{LocalizationManager.instance.GetLocalizedValue("but_enter"), "Final(48)"}, SendMessageOptions.RequireReceiver);
		}
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", new object[]{LocalizationManager.instance.GetLocalizedValue("but_back"), "BasementHall(41)"}, SendMessageOptions.RequireReceiver);
		GameObject.FindWithTag ("FonSound").BroadcastMessage("Check", SendMessageOptions.RequireReceiver);
	}
}
