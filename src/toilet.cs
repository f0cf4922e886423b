/*
 * Sets up the bathroom scene when it loads and switches its clickable hotspots on and off. Start
 * fades the scene in, shows the room text, and offers a button labelled with detective2_but6 that
 * carries Kitchen(25). It then enables the hotspots and, once catScream is 1, removes the cat and
 * narrows shtorka. The static counters outlive the scene, so kitchenTouch reads rakovina from
 * here.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class toilet : MonoBehaviour {

	/// <summary>
	/// Static, so these values persist across scene reloads; catScream 1 keeps the cat removed on
	/// every later visit.
	/// </summary>
	public static int catScream = 0;
	public static int rakovina = 0;
	public static int washup = 0;

	void Start () {
		GameObject.Find ("Black").GetComponent<Animation>().Play("ScaneIn");
		var buttonName = new object[2];
		buttonName[0] = LocalizationManager.instance.GetLocalizedValue("detective2_but6");
		bathroomText ();
		buttonName [1] = "Kitchen(25)";
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut2",buttonName, SendMessageOptions.DontRequireReceiver);
		colOn ();
		if (catScream == 1) {
			Destroy (GameObject.Find ("cat"));
			GameObject.Find("shtorka").GetComponent<Transform>().localScale = new Vector3(0.11f,1,1);
		}
		GameObject.FindWithTag("FonSound").BroadcastMessage("Check",SendMessageOptions.DontRequireReceiver);

	}

	void bathroomText() {
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text43"), SendMessageOptions.DontRequireReceiver);
	}

	void colOn (){
	GameObject.Find("tualet").GetComponent<BoxCollider2D>().enabled = true;
	// shtorka's collider stays off once catScream is 1, so colOn cannot make it clickable again
	// after the cat is gone.
	if (catScream == 0) {
GameObject.Find("shtorka").GetComponent<PolygonCollider2D>().enabled = true;
	}
	GameObject.Find("raka").GetComponent<BoxCollider2D>().enabled = true;
	}

	void colOff (){
	GameObject.Find("tualet").GetComponent<BoxCollider2D>().enabled = false;
	GameObject.Find("shtorka").GetComponent<PolygonCollider2D>().enabled = false;
	GameObject.Find("raka").GetComponent<BoxCollider2D>().enabled = false;
	}

}
