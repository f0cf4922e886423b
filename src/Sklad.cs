/*
 * Runs the storage room scene and holds its puzzle state in static fields, which the touch handler
 * reads and writes directly. On start it plays the fade-in, removes the gas can if it was already
 * taken, and enables the room's hotspots only when MainScript.GamePorgress is above 56. It then
 * sets the hint text and offers a button that leads to BasementHall(41). The touch handler calls
 * colOn and colOff by broadcast to enable or disable hotspots around each close-up. It starts
 * showHand and cancels it with stopCor the same way.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections;

public class Sklad : MonoBehaviour {
	/// <summary>
	/// Being static, these values persist across scene loads. gasoline becomes 1 once the can is
	/// taken. openSkladBox and openSkladSafe become 1 once the box is opened and the safe is
	/// unlocked. lockTrue is the dial position in steps and openLock is the combination stage.
	/// </summary>
	public static int gasoline, openSkladBox, openSkladSafe, lockTrue, openLock;


	void Start () {
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");

		if (gasoline > 0) {
			Destroy(GameObject.Find("gas"));
		}

		if(MainScript.GamePorgress > 56)
		{
			Destroy(GameObject.Find("fonBlack"));
			colOn();
		}
			
		mainText();

		GameObject.Find("ContrlPanel").BroadcastMessage("showBut4", new object[] { LocalizationManager.instance.GetLocalizedValue("ladder1_but1"), "BasementHall(41)" }, SendMessageOptions.DontRequireReceiver);

		GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);


    }

	void colOn () {
		// The gas object is skipped once gasoline is set, because Start destroys it and
		// GameObject.Find would return null.
		if (gasoline < 1) {
			GameObject.Find("gas").GetComponent<BoxCollider2D>().enabled = true;
		}
		GameObject.Find("rakovina").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("polki1").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("box").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("window").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("safe").GetComponent<BoxCollider2D>().enabled = true;
	}

	void colOff () {
		if (gasoline < 1) {
			GameObject.Find("gas").GetComponent<BoxCollider2D>().enabled = false;
		}
		GameObject.Find("rakovina").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("polki1").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("box").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("window").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("safe").GetComponent<BoxCollider2D>().enabled = false;

	}

	void mainText () {
		if (MainScript.GamePorgress < 67)
		{
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("sklad_text1"), SendMessageOptions.DontRequireReceiver);
		}
		else
		{
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("sklad_text2"), SendMessageOptions.DontRequireReceiver);
        }
	}

	void stopCor () {
		StopCoroutine ("showHand");
	}

	 /// <summary>
	 /// Waits 10 seconds unless stopped, then disables closeBox and hides the controls. It plays
	 /// the hand animation and sound, and one second later broadcasts Death.
	 /// </summary>
	 IEnumerator showHand () {
		yield return new WaitForSeconds (10f);
		Analytics.CustomEvent("act7ScreamerHand");
		GameObject.Find("closeBox").GetComponent<PolygonCollider2D>().enabled = false;
		GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
		GameObject.Find("hand").GetComponent<Animation>().Play("handScreamer");
		GameObject.Find("handScreamer").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (1f);
		GameObject.Find("ContrlPanel").BroadcastMessage("Death", SendMessageOptions.DontRequireReceiver);
	}


}
