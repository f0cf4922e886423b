/*
 * Sets up the generator scene from progress: above 56 the genLoop sound plays, fonBlack is removed
 * and two colliders are enabled, and a toolbox state of 2 shows the fixed sprite. It always offers
 * the way back, picks one of three texts, and raises progress to 55 on a first visit.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using SimpleJSON;

public class Generator : MonoBehaviour
{
	public static int gasNoil;

	void Start ()
	{
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		// This check runs before progress is raised below, so a visit that lifts progress to 55
		// leaves the colliders off; for example 40 becomes 55 with no genLoop sound.
		if (MainScript.GamePorgress > 56) {
			GameObject.Find ("genLoop").GetComponent<AudioSource> ().Play ();
			Destroy (GameObject.Find ("fonBlack"));
			colOn ();
		}
		if (Janitor.toolboxTake == 2) {
			GameObject.Find ("fixed").GetComponent<SpriteRenderer> ().enabled = true;
		}
		object[] obj = new object [2];
		obj [0] = LocalizationManager.instance.GetLocalizedValue("ladder1_but1");
		obj [1] = "BasementHall(41)";
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut2", obj, SendMessageOptions.DontRequireReceiver);
		if (MainScript.GamePorgress < 55) {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("generator_text1"), SendMessageOptions.DontRequireReceiver);
			MainScript.GamePorgress = 55;
		} else if (MainScript.GamePorgress < 67) {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("generator_text2"), SendMessageOptions.DontRequireReceiver);
		} else {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("generator_text3"), SendMessageOptions.DontRequireReceiver);
		}
		GameObject.FindWithTag ("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
	}

	void colOn ()
	{
		GameObject.Find ("generator").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("cabel").GetComponent<BoxCollider2D> ().enabled = true;
	}
}
