/*
 * Decides the outcome when paxtonDet is tapped, by the held inventory item. Nothing held only
 * shows text; the crowbar or revolver lead through dieFaint to the panel's Death message, the
 * crucifix leads through crusPaxton to the end scene, and any other item gets bedItem. Each of the
 * three weapon cases first turns off the collider, hides the controls and inventory, and shows its
 * own text, so only one outcome can start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using SimpleJSON;

public class finalRoomTouch : MonoBehaviour
{

	void Start ()
	{

	}

	void OnMouseDown(){
		if (gameObject.name == "paxtonDet") {
			if(inventory.invObjName == string.Empty||inventory.invObjName == null ){
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("final_text3"), SendMessageOptions.DontRequireReceiver);
			} else if (inventory.invObjName == "ic_crowbar") {
				Analytics.CustomEvent( "act8CrowbarHitPaxton" );
				GetComponent<BoxCollider2D> ().enabled = false;
				GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
				GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
				// Crowbar and revolver differ only in sound, text and analytics event; both run
				// the same dieFaint.
				GameObject.Find ("swingCrow").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("final_text4"), SendMessageOptions.DontRequireReceiver);
				StartCoroutine ("dieFaint");
			} else if (inventory.invObjName == "ic_revolver") {
				Analytics.CustomEvent( "act8RevolverHitPaxton" );
				GetComponent<BoxCollider2D> ().enabled = false ;
				GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
				GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("revolver").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("final_text5"), SendMessageOptions.DontRequireReceiver);
				StartCoroutine ("dieFaint");
			} else if (inventory.invObjName == "ic_cru") {
				Analytics.CustomEvent( "act8CrusHitPaxton" );
				GetComponent<BoxCollider2D> ().enabled = false ;
				GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
				GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
				// No swing sound plays here; crusPaxton plays it two seconds later, after the
				// camera move.
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("final_text6"), SendMessageOptions.DontRequireReceiver);
				StartCoroutine ("crusPaxton");
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Runs 12 seconds: 4 s before the choke sound, dieFaint animation, camera move and text, then
	/// 8 s before Death is sent to the panel.
	/// </summary>
	IEnumerator dieFaint(){
		Analytics.CustomEvent( "act8ScreamerFaint" );
		yield return new WaitForSeconds(4.0f);
		GameObject.Find ("deathChoke").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("fon2").GetComponent<Animation> ().Play ("dieFaint");
		GameObject.Find ("Main Camera").GetComponent<Animation> ().Play ("cameraFaint");
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("final_text7"), SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(8.0f);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("Death", SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Runs 14 seconds before loading TheEnd(53): 2 s of camera move, 9 s of the diePaxton
	/// animation with swing and scream, then a 3 s fade out. This reaches the same end scene as the
	/// automatic ending in FinalRoom.
	/// </summary>
	IEnumerator crusPaxton(){
		GameObject.Find ("Main Camera").GetComponent<Animation> ().Play ("cameraCrus");
		yield return new WaitForSeconds(2.0f);
		GameObject.Find ("fon2").GetComponent<Animation> ().Play ("diePaxton");
		GameObject.Find ("swingCrus").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("paxtonScream").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(9.0f);
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");
		yield return new WaitForSeconds(3.0f);
		SceneManager.LoadScene ("TheEnd(53)");
	}
}
