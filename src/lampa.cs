/*
 * Lets the player switch a lamp on once. The state is kept in the static lampaLight, so it lasts
 * across scene loads, and LiftOut2 also reads it.
 */
using UnityEngine;

public class lampa : MonoBehaviour {
	/// <summary>
	/// 0 is off and 1 is on; this class only ever changes it from 0 to 1.
	/// </summary>
	public static int lampaLight = 0; //LampaLight - свет

	void Start () {
		// On each scene start after the lamp is lit, the SvetBlack overlay is removed again.
		if (lampaLight == 1)
			Destroy (GameObject.Find ("SvetBlack").transform.gameObject);

	}

	/// <summary>
	/// The first empty-hand click lights the lamp and shows text1; later clicks only show text2.
	/// </summary>
	void OnMouseDown () {
		if(inventory.invObjName == string.Empty || inventory.invObjName == null){
			if (lampaLight == 0) {
				lampaLight = 1;
				GameObject.Find ("lampBalb").GetComponent<AudioSource>().Play();
				Destroy (GameObject.Find ("SvetBlack").transform.gameObject);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("stoikaIn_text1"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("stoikaIn_text2"), SendMessageOptions.DontRequireReceiver);
			}
		} else {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
		}
	}
}
