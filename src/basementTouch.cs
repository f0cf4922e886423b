/*
 * Handles taps on two objects in the basement hall, choosing the outcome by the item currently
 * held in the inventory. Tapping demien empty-handed only shows text; the crowbar, revolver or
 * crucifix item each plays its own sound, a hit flash and text, and turns off the collider so the
 * hit happens once. Tapping dead with nothing held reveals the deadDemien sprite, hides the
 * inventory and bag and starts ScreamerPaxton; holding anything there sends bedItem.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using SimpleJSON;

public class basementTouch : MonoBehaviour
{

	void OnMouseDown ()
	{
		if (gameObject.name == "demien") {
			// Both null and the empty string count as holding nothing.
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text11"), SendMessageOptions.DontRequireReceiver);
			} else if (inventory.invObjName == "ic_crowbar") {
				Analytics.CustomEvent( "act8CrowbarHitDemien" );
				GetComponent<BoxCollider2D> ().enabled = false;
				GameObject.Find ("crowbar").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("fonBlack").GetComponent<Animation> ().Play ("FlashHit");
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text12"), SendMessageOptions.DontRequireReceiver);
			} else if (inventory.invObjName == "ic_revolver") {
				Analytics.CustomEvent( "act8RevolverHitDemien" );
				GetComponent<BoxCollider2D> ().enabled = false;
				GameObject.Find ("gun").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("fonBlack").GetComponent<Animation> ().Play ("FlashHit");
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text13"), SendMessageOptions.DontRequireReceiver);
			} else if (inventory.invObjName == "ic_cru") {
				Analytics.CustomEvent( "act8CrusHitDemien" );
				GetComponent<BoxCollider2D> ().enabled = false;
				GameObject.Find ("crucfix").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("fonBlack").GetComponent<Animation> ().Play ("FlashHit");
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text14"), SendMessageOptions.DontRequireReceiver);
			} else {
				// Any other held item is rejected through the panel's bedItem message without
				// changing the scene.
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "dead") {
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// The collider is turned off before the coroutine starts so a second tap cannot
				// start ScreamerPaxton again.
				GetComponent<BoxCollider2D> ().enabled = false;
				GameObject.Find ("deadDemien").GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("HideBag", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("gasp").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text15"), SendMessageOptions.DontRequireReceiver);
				StartCoroutine ("ScreamerPaxton");
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Fourteen seconds in total: 10 s before the words audio, 2 s before the controls hide and the
	/// screamer plays, then 2 s more before the panel gets LevelBut with Titles.
	/// </summary>
	IEnumerator ScreamerPaxton ()
	{
		Analytics.CustomEvent( "act8ScreamerPaxtonHall" );
		yield return new WaitForSeconds (10.0f);
		GameObject.Find ("words").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2.0f);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("Paxton").GetComponent<Animation> ().Play ("ScreamerPaxton");
		GameObject.Find ("screamer").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2.0f);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("LevelBut", "Titles", SendMessageOptions.DontRequireReceiver);
	}
}
