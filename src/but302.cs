/*
 * Sets up the scene whose captions use the 302_ keys and drives its recorder playback. Start plays
 * the fade-in and advances MainScript.GamePorgress to 31 on the first entry. It removes the key or
 * photo when earlier progress shows they were taken, registers an exit button and enables the
 * clickable colliders. ScaneText then steps through a sequence of localized audio clips and
 * captions, and its last step restores the controls. colOn and colOff switch all the room's
 * colliders together; room302Touch broadcasts them to the object named Script to lock the room
 * while a close-up or the recording is showing.
 */
using UnityEngine;

public class but302 : MonoBehaviour {
	/// <summary>
	/// room302Touch sets this to 1 when the photo is taken. Because the field is static, it keeps
	/// its value when the scene is loaded again, so Start destroys the photo on every later entry.
	/// </summary>
	public static int photoCamera;

	void Start () {
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
		// Progress below 31 means this is the first entry, so progress is raised to 31 and the
		// first text is shown. Example: 20 becomes 31 with 302_text1, while 31 or higher keeps its
		// value and shows 302_text2.
		if (MainScript.GamePorgress < 31) {
			MainScript.GamePorgress = 31;
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text1"), SendMessageOptions.DontRequireReceiver);
		} else {
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text2"), SendMessageOptions.DontRequireReceiver);
		}
		// Progress above 31 means the key was already taken, since room302Touch sets 32 when it
		// is, so the key object is removed. On a first entry progress was just set to 31, so the
		// key stays.
		if (MainScript.GamePorgress > 31) {
			Destroy(GameObject.Find ("key"));
		}
		if (photoCamera == 1) {
			Destroy(GameObject.Find ("photo"));	
		}
		// BroadcastMessage passes a single argument, so the button label and the string
		// "Hall3(29)" travel together in one object array for showBut1.
		object[] temp = new object[2];
		temp[0] = LocalizationManager.instance.GetLocalizedValue("but_exit");
		temp[1] = "Hall3(29)";
		GameObject.Find ("ContrlPanel").BroadcastMessage("showBut1", temp, SendMessageOptions.DontRequireReceiver);
		// Destroy is deferred to the end of the frame, so a photo removed above can still be found
		// by colOn here.
		colOn();
		GameObject.FindWithTag("FonSound").BroadcastMessage("Check",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Continues the recording started by the recorder click in room302Touch, which plays clip 1
	/// with 302_text3. Each step n from 1 to 7 plays clip n+1, shows text key n+3 and shows the
	/// skip button again for the next step. For example, 3 loads woods4 or woods_eng4 with
	/// 302_text6. Any value outside 1 to 8 does nothing.
	/// </summary>
	void ScaneText(int SkipText) {
		if (SkipText == 1) {
			// The language is chosen by comparing the localized "continue" text with a fixed
			// Cyrillic string. Any other result loads the clip whose name carries _eng.
			if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить") {
				GameObject.Find ("rec").GetComponent<AudioSource>().clip = Resources.Load("Hospital/Act5/302/Sounds/woods2") as AudioClip;
			} else {
				GameObject.Find ("rec").GetComponent<AudioSource>().clip = Resources.Load("Hospital/Act5/302/Sounds/woods_eng2") as AudioClip;
			}
			GameObject.Find ("rec").GetComponent<AudioSource>().Play();
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text4"), SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
		} else if (SkipText == 2) {
			if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить") {
				GameObject.Find ("rec").GetComponent<AudioSource>().clip = Resources.Load("Hospital/Act5/302/Sounds/woods3") as AudioClip;
			} else {
				GameObject.Find ("rec").GetComponent<AudioSource>().clip = Resources.Load("Hospital/Act5/302/Sounds/woods_eng3") as AudioClip;
			}
			GameObject.Find ("rec").GetComponent<AudioSource>().Play();
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text5"), SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
		} else if (SkipText == 3) {
			if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить") {
				GameObject.Find ("rec").GetComponent<AudioSource>().clip = Resources.Load("Hospital/Act5/302/Sounds/woods4") as AudioClip;
			} else {
				GameObject.Find ("rec").GetComponent<AudioSource>().clip = Resources.Load("Hospital/Act5/302/Sounds/woods_eng4") as AudioClip;
			}
			GameObject.Find ("rec").GetComponent<AudioSource>().Play();
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text6"), SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
		} else if (SkipText == 4) {
			if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить") {
				GameObject.Find ("rec").GetComponent<AudioSource>().clip = Resources.Load("Hospital/Act5/302/Sounds/woods5") as AudioClip;
			} else {
				GameObject.Find ("rec").GetComponent<AudioSource>().clip = Resources.Load("Hospital/Act5/302/Sounds/woods_eng5") as AudioClip;
			}
			GameObject.Find ("rec").GetComponent<AudioSource>().Play();
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text7"), SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
		} else if (SkipText == 5) {
			if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить") {
				GameObject.Find ("rec").GetComponent<AudioSource>().clip = Resources.Load("Hospital/Act5/302/Sounds/woods6") as AudioClip;
			} else {
				GameObject.Find ("rec").GetComponent<AudioSource>().clip = Resources.Load("Hospital/Act5/302/Sounds/woods_eng6") as AudioClip;
			}
			GameObject.Find ("rec").GetComponent<AudioSource>().Play();
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text8"), SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
		} else if (SkipText == 6) {
			if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить") {
				GameObject.Find ("rec").GetComponent<AudioSource>().clip = Resources.Load("Hospital/Act5/302/Sounds/woods7") as AudioClip;
			} else {
				GameObject.Find ("rec").GetComponent<AudioSource>().clip = Resources.Load("Hospital/Act5/302/Sounds/woods_eng7") as AudioClip;
			}
			GameObject.Find ("rec").GetComponent<AudioSource>().Play();
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text9"), SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
		} else if (SkipText == 7) {
			if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить") {
				GameObject.Find ("rec").GetComponent<AudioSource>().clip = Resources.Load("Hospital/Act5/302/Sounds/woods8") as AudioClip;
			} else {
				GameObject.Find ("rec").GetComponent<AudioSource>().clip = Resources.Load("Hospital/Act5/302/Sounds/woods_eng8") as AudioClip;
			}
			GameObject.Find ("rec").GetComponent<AudioSource>().Play();
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text10"), SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
		} else if (SkipText == 8) {
			// Step 8 ends the recording: the controls come back, the rec source stops, noise
			// plays, and colOn undoes the colOff made when the recording began.
			GameObject.Find ("ContrlPanel").BroadcastMessage("ShowControls", SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage("Showbut", 1, SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("rec").GetComponent<AudioSource>().Stop();
			GameObject.Find ("noise").GetComponent<AudioSource>().Play();
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("302_text11"), SendMessageOptions.DontRequireReceiver);
			colOn();
		}
	}

	/// <summary>
	/// Enables the collider of each clickable object. Each named object must exist and be active,
	/// because GameObject.Find returns null otherwise and the GetComponent call would then throw.
	/// The cabinet uses a polygon collider and the rest use box colliders.
	/// </summary>
	void colOn() {
		GameObject.Find ("word").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("stol").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("window1").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("window2").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("lamp").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("screen1").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("screen2").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("shkaf").GetComponent<PolygonCollider2D>().enabled = true;
		GameObject.Find ("saw").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("recorder").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("doctor1").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("doctor2").GetComponent<BoxCollider2D>().enabled = true;
		// The photo may already have been taken and destroyed, so it is checked before use.
		if (GameObject.Find("photo") != null) {
			GameObject.Find ("photo").GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	/// <summary>
	/// Mirror of colOn, used while a close-up or the recording is showing so that clicks cannot
	/// reach the room behind it. Unlike colOn, it also switches off the key's collider when the key
	/// exists.
	/// </summary>
	void colOff() {
		GameObject.Find ("word").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("stol").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("window1").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("window2").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("lamp").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("screen1").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("screen2").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("shkaf").GetComponent<PolygonCollider2D>().enabled = false;
		GameObject.Find ("saw").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("recorder").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("doctor1").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("doctor2").GetComponent<BoxCollider2D>().enabled = false;
		if (GameObject.Find("photo") != null) {
			GameObject.Find ("photo").GetComponent<BoxCollider2D>().enabled = false;
		}
		// The key exists only until it is taken, or until Start removes it at progress above 31.
		if (GameObject.Find ("key") != null) {
			GameObject.Find ("key").GetComponent<BoxCollider2D>().enabled = false;
		}
	}

}
