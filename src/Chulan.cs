/*
 * Sets up the closet scene and holds its puzzle state. Start fades in, dims the background and
 * switches on the hotspot colliders when flashlight state is 1, and shows the case open if it was
 * opened on an earlier visit. It then either runs the screamer sequence, which ends in a Death
 * broadcast, or offers the exit button and the scene text. The static fields outlive scene loads
 * and are read and written by caseTouch and chulanTouch. Those scripts also call colOn and colOff
 * by name on the "Script" object through BroadcastMessage, so both method names must stay as they
 * are.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class Chulan : MonoBehaviour {
	//пазл
	public static int chulanPhoto;
	public static int chulanCaseOpen;
	/// <summary>
	/// chulanCode1 to chulanCode4 hold the four lock wheel digits, each from 0 to 9. caseTouch
	/// advances them and chulanTouch redraws the wheels from them, so the dial keeps its position
	/// between visits.
	/// </summary>
	public static int chulanCode1;
	public static int chulanCode2;
	public static int chulanCode3;
	public static int chulanCode4;
	// Use this for initialization
	void Start () {
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
		if(inventory.flashLightOn==1){
			GameObject.Find("fonBlack").GetComponent<SpriteRenderer>().color = new Color(0f, 0f,0f, 0.6f);
			colOn();
		}
		if(chulanCaseOpen>0){
			GameObject.Find("case").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Detective/Act6/Chulan/Pic/chi_cl_case_open");
		}
		// When the screamer state is 2, the controls are hidden and no exit button is shown, so
		// the scene can only end through Death.
		if(ChapelIn.womanScreamer == 2){
			GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("screamer").GetComponent<Animation>().Play("ShowScreamer");
			StartCoroutine("Death");
		}else{
			object[] but2 = {LocalizationManager.instance.GetLocalizedValue("but_exit"), "Barak(39)"};
			GameObject.Find("ContrlPanel").BroadcastMessage("showBut2",but2, SendMessageOptions.DontRequireReceiver);
			GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text63"), SendMessageOptions.DontRequireReceiver);
			GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
		}
	}
	/// <summary>
	/// The text is replaced only when SkipText is 1. Both buttons and the Hidebut message with 2
	/// are sent in every case.
	/// </summary>
	void ScaneText(int SkipText){
		if(SkipText==1){
			GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text64"), SendMessageOptions.DontRequireReceiver);
		}
		object[] but3 = {LocalizationManager.instance.GetLocalizedValue("detective3_but9"), "Tualet(20)"};
		object[] but4 = {LocalizationManager.instance.GetLocalizedValue("detective3_but10"), "Tualet(20)"};
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut3",but3, SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut4",but4, SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage("Hidebut",2, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// ChooseAct is set to 7 before the fade and the load. The 10 second wait lets the long fade
	/// and the sound play before rain is destroyed and ActChange replaces the scene.
	/// </summary>
	IEnumerator endAct6(){
		if(RoadFinal.podmoga==1){
			Analytics.CustomEvent("act6GoForHelp");
		}else{
			Analytics.CustomEvent("act6NotGoForHelp");
		}
		GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
		MainScript.ChooseAct = 7;
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOutLong");
		GameObject.Find("goAway").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(10f);
		Destroy (GameObject.Find("rain"));
		SceneManager.LoadScene ("ActChange", LoadSceneMode.Single);
	}

	/// <summary>
	/// The scream sound plays 0.5 s in and the Death broadcast follows 1 s later, 1.5 s after the
	/// coroutine starts.
	/// </summary>
	IEnumerator Death(){
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("scream").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		GameObject.Find ("ContrlPanel").BroadcastMessage("Death", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Turns off all ten hotspot colliders so clicks can't reach the room while a close-up, the
	/// lock or the file is shown. colOn below turns the same ten back on.
	/// </summary>
	void colOff(){
		GameObject.Find("photo1").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("photo2").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("newspaper").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("empty1").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("empty2").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("empty3").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("empty4").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("empty5").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("empty6").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("case").GetComponent<BoxCollider2D>().enabled = false;
	}

	void colOn(){
		GameObject.Find("photo1").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("photo2").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("newspaper").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("empty1").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("empty2").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("empty3").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("empty4").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("empty5").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("empty6").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("case").GetComponent<BoxCollider2D>().enabled = true;
	}
}
