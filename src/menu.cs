/*
 * Runs the in-game menu. Start wires four buttons found by object name and fills their labels from
 * LocalizationManager. Continue and Exit run as coroutines that play a click, fade the Black
 * object out and, after half a second, load either the current level by build index or the scene
 * named Main. Save hands off to load.savePosition by broadcasting to the Loading object, then
 * plays the saving animation. The hint button spawns a hint panel whose text is chosen from
 * MainScript.GamePorgress and from a few room progress fields that load.cs also saves.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class menu : MonoBehaviour {
	
	/// <summary>
	/// This is the prefab for the hint panel; its root must carry a Button, which HintBut gives the
	/// close listener.
	/// </summary>
	public GameObject HintPref;
	/// <summary>
	/// This field holds only the most recently spawned hint; earlier ones are reached only through
	/// their own close listeners.
	/// </summary>
	GameObject Hint;

	void Start() {
		// String-based StartCoroutine finds the method by name at run time, so renaming Continue
		// or Exit breaks these buttons without a compile error.
		GameObject.Find ("Continue").GetComponent<Button> ().onClick.AddListener(() => {StartCoroutine("Continue");});
		GameObject.Find ("Save").GetComponent<Button> ().onClick.AddListener(Save);
		GameObject.Find ("Hint").GetComponent<Button> ().onClick.AddListener (HintBut);
		GameObject.Find ("Exit").GetComponent<Button> ().onClick.AddListener(() => {StartCoroutine("Exit");});	
		
		GameObject.Find ("Continue").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue("continue");
		GameObject.Find ("Save").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue("save");
		GameObject.Find ("saving").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue("saving");
		GameObject.Find ("Hint").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue("hint");
		GameObject.Find ("Exit").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue("main_menu");


		// BroadcastMessage reaches the tagged object and all its children, and DontRequireReceiver
		// means none of them has to define Check.
		GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
	}



	IEnumerator Continue() {
		GameObject.Find("ok").GetComponent<AudioSource>().Play();
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut");
		yield return new WaitForSeconds(0.5f);

		// loadedLevel is reloaded, not savedLevel, so continuing re-enters the current scene with
		// the statics keeping their present values.
		SceneManager.LoadScene(controls.loadedLevel);
	}

	void Save() {
		GameObject.Find ("ok").GetComponent<AudioSource>().Play ();
		// BroadcastMessage runs savePosition before returning, so the values are already in
		// PlayerPrefs when the saving animation starts.
		GameObject.Find ("Loading").BroadcastMessage ("savePosition", SendMessageOptions.DontRequireReceiver);	

		GameObject.Find ("saving").GetComponent<Animation>().Play ("saving");
	}

	void HintBut() {
		GameObject.Find ("ok").GetComponent<AudioSource>().Play ();
		
		// Each press adds a new hint, and each hint's own tap removes that hint.
		Hint = Instantiate (HintPref);
		// The lambda captures this local copy because the Hint field is replaced on the next
		// press; capturing the field would make every close button destroy only the newest hint.
		GameObject hint = Hint;

		// Passing false for worldPositionStays keeps the prefab's layout relative to the Canvas
		// instead of preserving its world placement.
		Hint.transform.SetParent (GameObject.Find ("Canvas").transform, false);

		Hint.GetComponent<Button>().GetComponent<Button>().onClick.AddListener(() => {DestroyHint(hint);});

		// Font size scales with screen width by integer division: a 1920-pixel-wide screen gives
		// 1920/38 = 50.
		GameObject.Find ("hintText").GetComponent<Text>().fontSize = Screen.width/38;
		
		// The first matching branch wins, so the order matters. Values with no branch, such as 2
		// or 4, fall through to hint_text38.
		if (MainScript.GamePorgress == 0) {
			GameObject.Find ("hintText").GetComponent<Text>().text =	LocalizationManager.instance.GetLocalizedValue("hint_text1") ;
		}
		else if (MainScript.GamePorgress == 1) {
			GameObject.Find ("hintText").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("hint_text2") ;
		}
		else if (MainScript.GamePorgress == 3) {
			GameObject.Find ("hintText").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("hint_text3") ;
		}
		else if (MainScript.GamePorgress == 6) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text4") ;
		}
		else if (MainScript.GamePorgress == 10) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text5") ;
		}
		else if (MainScript.GamePorgress == 11) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text6") ;
		}
		else if (MainScript.GamePorgress == 14) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text7") ;
		}
		else if (MainScript.GamePorgress == 15) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text8") ;
		}
		else if (MainScript.GamePorgress == 21) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text9") ;
		}
		else if (MainScript.GamePorgress == 24 && bedroom.clothing < 4) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text11") ;
		}
		else if (MainScript.GamePorgress == 24 && toilet.rakovina < 1) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text12") ;
		}
		else if (MainScript.GamePorgress == 24 && bedroom.clothing == 4 && toilet.rakovina == 1) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text13") ;
		}
		else if (MainScript.GamePorgress == 25 ) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text14") ;
		}
		else if (MainScript.GamePorgress == 26 || MainScript.GamePorgress == 27 || MainScript.GamePorgress == 28) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text15") ;
		}
		else if (MainScript.GamePorgress == 31) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text16") ;
		}
		else if (MainScript.GamePorgress == 32) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text17") ;
		}
		else if (MainScript.GamePorgress == 33) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text18") ;
		}
		else if (MainScript.GamePorgress == 35) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text19") ;
		}
		else if (MainScript.GamePorgress > 39 && MainScript.GamePorgress < 43) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text20") ;
		}
		else if (MainScript.GamePorgress == 44) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text21") ;
		}
		else if (MainScript.GamePorgress == 47) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text22") ;
		}
		else if (MainScript.GamePorgress == 48) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text23") ;
		}
		else if ( (MainScript.GamePorgress == 49 || MainScript.GamePorgress == 50)  && Chulan.chulanPhoto < 3) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text24") ;
		}
		else if (MainScript.GamePorgress == 52) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text25") ;
		}
		else if (MainScript.GamePorgress == 53) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text26") ;
		}
		else if (MainScript.GamePorgress > 53 && Archive.takePhotoWoman == 0) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text27") ;
		}
		else if (MainScript.GamePorgress > 53 && but203.findSecKey203 == 0) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text28") ;
		}
		else if (MainScript.GamePorgress > 53 && Podval.lockPodval < 2) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text29") ;
		}
		else if (MainScript.GamePorgress > 53 && Sklad.gasoline ==0) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text30") ;
		}
		else if (MainScript.GamePorgress > 53 && Janitor.toolboxTake == 0) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text31") ;
		}
		else if (MainScript.GamePorgress == 55) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text32") ;
		}
		else if (MainScript.GamePorgress > 55 && Kabinet.cardTake == 0) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text33") ;
		}
		else if (MainScript.GamePorgress == 57) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text34") ;
		}
		else if (MainScript.GamePorgress == 66) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text35") ;
		}
		else if (MainScript.GamePorgress == 68) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text36") ;
		}
		else if ( MainScript.GamePorgress > 67 && Road.wantSleep == 0 && RoadFinal.podmoga == 0 && BasementDoor.demienRun == 1) {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text37") ;
		}
		else {
			GameObject.Find ("hintText").GetComponent<Text>().text =  LocalizationManager.instance.GetLocalizedValue("hint_text38") ;
		}	
	}
	
	void DestroyHint (GameObject hint) {
		Destroy(hint);
	}

	IEnumerator Exit () {
		GameObject.Find("ok").GetComponent<AudioSource>().Play();
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut");
		yield return new WaitForSeconds(0.5f);
		
		// The scene is loaded by name, so it must be in the build settings as Main.
		SceneManager.LoadScene("Main");
	}

}
