/*
 * Shows the rate prompt: it records an analytics event and the rateGame preference, localizes the
 * texts and wires the two buttons. Rate opens the store page and leaves the screen up. Continue
 * plays a sound and fades to ActChange.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Analytics;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class rateScreen : MonoBehaviour {
	void Start() {
		Analytics.CustomEvent("SawRateGame");
		PlayerPrefs.SetInt("rateGame", 1);

		GameObject.Find("rateText").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("rateScreen_text1");
		GameObject.Find("contBut").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("continue");
		GameObject.Find("rateBut").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("rate");
		GameObject.Find ("rateBut").GetComponent<Button> ().onClick.AddListener (Rate);
		GameObject.Find ("contBut").GetComponent<Button> ().onClick.AddListener (Continue);


		GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
	}
	void Rate(){
		Analytics.CustomEvent("rateGame");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.adventure");
	}
	void Continue(){
		GameObject.Find("ok").GetComponent<AudioSource>().Play();
		// The listeners are removed right after the fade starts, so further taps cannot start a
		// second scene load.
		StartCoroutine("changLevel", "ActChange");
		GameObject.Find ("rateBut").GetComponent<Button> ().onClick.RemoveAllListeners ();
		GameObject.Find ("contBut").GetComponent<Button> ().onClick.RemoveAllListeners ();
	}
	IEnumerator changLevel (string level){
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut");
		// The 0.5 second wait lets the fade-out play before the scene changes.
		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene(level);
	}
}
