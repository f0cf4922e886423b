/*
 * Keeps one persistent object that plays the looping ambient track and prepares each scene's sound
 * and leftover objects. Awake keeps the first instance across scene loads and destroys later
 * copies. Check reads the active scene's build index together with MainScript.GamePorgress and
 * Podval.knockPodval to choose the ambient clip, its volume and its pan. It then removes or
 * prepares scene objects and restores the inventory panel from the state kept in inventory's
 * static fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FonSound : MonoBehaviour {

	/// <summary>
	/// The surviving instance; a second copy arriving with a reloaded scene finds it already set
	/// and destroys its own object.
	/// </summary>
	private static FonSound _instance;


	void Awake () {

		if (!_instance)
		{
			_instance = this;
		}
		else
		{
			Destroy(gameObject);
		}
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Branches are tried in order and the first match wins, so a scene can match no branch and
	/// keep the previous clip. At index 13 with progress 40, act1 needs index 1–10 or 16–23, act2
	/// needs progress below 36 and act6 needs 34–40 or 15, so nothing changes. Most branches also
	/// skip when the clip name already matches, so an ambient shared by neighbouring scenes is not
	/// reassigned; the basement branch at index 17 has no such check.
	/// </summary>
	void Check () {
		if (SceneManager.GetActiveScene().buildIndex == 0 && GetComponent<AudioSource> ().clip.name != "menu")
			GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Sounds/ambients/menu");
		else if ((SceneManager.GetActiveScene().buildIndex > 0 && SceneManager.GetActiveScene().buildIndex < 11 || (SceneManager.GetActiveScene().buildIndex > 15 && SceneManager.GetActiveScene().buildIndex < 24 && SceneManager.GetActiveScene().buildIndex != 17) || (SceneManager.GetActiveScene().buildIndex == 17 && Podval.knockPodval != 0) || (SceneManager.GetActiveScene().buildIndex == 32)) && GetComponent<AudioSource> ().clip.name != "act1" && MainScript.GamePorgress < 59)
			GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Sounds/ambients/act1");
		else if (SceneManager.GetActiveScene().buildIndex > 11 && SceneManager.GetActiveScene().buildIndex < 16 && GetComponent<AudioSource> ().clip.name != "act2" && MainScript.GamePorgress < 36)
			GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Sounds/ambients/act2");
		else if (SceneManager.GetActiveScene().buildIndex == 17 && Podval.knockPodval == 0)
			GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Hospital/Act3/Podval/Sounds/1f_basement_ambience");
		else if (SceneManager.GetActiveScene().buildIndex > 24 && SceneManager.GetActiveScene().buildIndex < 28 && GetComponent<AudioSource> ().clip.name != "act4")
			GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Sounds/ambients/act4");
		else if (SceneManager.GetActiveScene().buildIndex > 27 && SceneManager.GetActiveScene().buildIndex < 32 && GetComponent<AudioSource> ().clip.name != "3f_scene_sound")
			GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Sounds/ambients/3f_scene_sound");
		else if ((SceneManager.GetActiveScene().buildIndex > 33 && SceneManager.GetActiveScene().buildIndex < 41 || (SceneManager.GetActiveScene().buildIndex == 15)) && GetComponent<AudioSource> ().clip.name != "act6" && MainScript.GamePorgress < 59)
			GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Sounds/ambients/act6");
		else if (SceneManager.GetActiveScene().buildIndex > 40 && SceneManager.GetActiveScene().buildIndex < 48 && GetComponent<AudioSource> ().clip.name != "0f_ambience" && MainScript.GamePorgress < 67)
			GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Sounds/ambients/0f_ambience");
		else if (SceneManager.GetActiveScene().buildIndex < 53 && SceneManager.GetActiveScene().buildIndex != 49 && GetComponent<AudioSource> ().clip.name != "act8" && MainScript.GamePorgress > 58)
			GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Sounds/ambients/act8");

        // Volume is decided separately from the clip, so a scene can keep the previous ambient
        // clip but silenced; index 15 below 51 progress also pans to the right, every other scene
        // plays centred.
        GetComponent<AudioSource> ().panStereo = 0;
        // Listed scenes are muted rather than stopped. Index 15 at progress 51 or more matches no
        // branch, so it keeps whatever volume the previous scene left.
        if (SceneManager.GetActiveScene().buildIndex == 0 || SceneManager.GetActiveScene().buildIndex == 11 || SceneManager.GetActiveScene().buildIndex == 24 || SceneManager.GetActiveScene().buildIndex == 33 || SceneManager.GetActiveScene().buildIndex == 49 || SceneManager.GetActiveScene().buildIndex == 53 || SceneManager.GetActiveScene().buildIndex == 56 || SceneManager.GetActiveScene().buildIndex == 57 || SceneManager.GetActiveScene().buildIndex == 59)
			GetComponent<AudioSource> ().volume = 0;
		else if (SceneManager.GetActiveScene().buildIndex < 11 && SceneManager.GetActiveScene().buildIndex > 0)
			GetComponent<AudioSource> ().volume = 1;
		else if (SceneManager.GetActiveScene().buildIndex == 12)
			GetComponent<AudioSource> ().volume = 0.3f;
		else if (SceneManager.GetActiveScene().buildIndex == 13)
			GetComponent<AudioSource> ().volume = 1f;
		else if (SceneManager.GetActiveScene().buildIndex == 14)
			GetComponent<AudioSource> ().volume = 0.3f;
		else if (SceneManager.GetActiveScene().buildIndex == 15 && MainScript.GamePorgress < 51) {
			GetComponent<AudioSource> ().volume = 1;
			GetComponent<AudioSource> ().panStereo = 0.71f;
		} else if (SceneManager.GetActiveScene().buildIndex > 15)
			GetComponent<AudioSource> ().volume = 1;

        // Starts a newly assigned clip or one that was stopped; a clip that is already playing
        // continues without restarting.
        if (!GetComponent<AudioSource>().isPlaying)
            GetComponent<AudioSource>().Play();

        // The elevator object is destroyed unless progress is 35 or the scene is 32; where it
        // stays, the control menus and inventory are hidden first, and the screamer is shown only
        // when elevatorScreamer.startEleScreamer is set.
        if (MainScript.GamePorgress != 35 && GameObject.Find ("elevator") != null && SceneManager.GetActiveScene().buildIndex != 32) {
			Destroy (GameObject.Find ("elevator"));
		} else if (GameObject.Find ("elevator") != null) {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("HideMenuAll", SendMessageOptions.DontRequireReceiver);
			GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
			if (elevatorScreamer.startEleScreamer)
				GameObject.Find ("elevator").BroadcastMessage ("showScreamer", 1, SendMessageOptions.DontRequireReceiver);
		}

		// The beast object survives only in scenes 12 to 15.
		if (GameObject.Find ("beast") != null) {
			if (SceneManager.GetActiveScene().buildIndex < 12 || SceneManager.GetActiveScene().buildIndex > 15) {
				Destroy (GameObject.Find ("beast"));
			}
		}

		// Each of scenes 37–40 gives its rain source a fixed level, and 39 and 40 pan it to
		// opposite sides; an object named rain has to exist in these scenes.
		if (SceneManager.GetActiveScene().buildIndex == 37)
			GameObject.Find ("rain").GetComponent<AudioSource> ().volume = 0.7f;
		else if (SceneManager.GetActiveScene().buildIndex == 38)
			GameObject.Find ("rain").GetComponent<AudioSource> ().volume = 0.5f;
		else if (SceneManager.GetActiveScene().buildIndex == 39) {
			GameObject.Find ("rain").GetComponent<AudioSource> ().volume = 0.5f;
			GameObject.Find ("rain").GetComponent<AudioSource> ().panStereo = -0.8f;
		} else if (SceneManager.GetActiveScene().buildIndex == 40) {
			GameObject.Find ("rain").GetComponent<AudioSource> ().volume = 0.5f;
			GameObject.Find ("rain").GetComponent<AudioSource> ().panStereo = 0.8f;
		}

		// Outside scenes 0, 55, 56 and 57, the new scene's inventory UI is brought in line with
		// the static state: slot inv1 is dimmed when flashLightOn is 1, and when invShow is 1 the
		// panel's anchors are set straight to the shown position without replaying the show
		// animation.
		if (SceneManager.GetActiveScene().buildIndex != 55 && SceneManager.GetActiveScene().buildIndex != 56 && SceneManager.GetActiveScene().buildIndex != 0 && SceneManager.GetActiveScene().buildIndex != 57) {
			if (inventory.flashLightOn == 1)
				GameObject.Find ("inv" + 1).GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
			if (inventory.invShow == 1) {
				GameObject.Find ("Inventory").GetComponent<RectTransform> ().anchorMin = new Vector2 (0.25f, 0.852f);
				GameObject.Find ("Inventory").GetComponent<RectTransform> ().anchorMax = new Vector2 (0.75f, 1f);
			}
		}
	}
}
