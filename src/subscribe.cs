/*
 * Shows the final screen, with an exit button back to Main and three buttons that open outside
 * pages, each playing the ok sound.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public class subscribe : MonoBehaviour {
	void Start(){
		GameObject.Find ("back").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("exit");
		// The back button starts Exit by name, so the sound, fade and scene load run as a
		// coroutine.
		GameObject.Find ("back").GetComponent<Button> ().onClick.AddListener (delegate {
			StartCoroutine ("Exit");
			});
		GameObject.Find ("Market").GetComponent<Button> ().onClick.AddListener (butMarket);
		GameObject.Find ("Social").GetComponent<Button> ().onClick.AddListener (butSocial);
		GameObject.Find ("Twitter").GetComponent<Button> ().onClick.AddListener (butTwitter);
		GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
	}
	void butMarket(){
		GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();//Market link
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.adventure");
	}
	void butSocial(){
		GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
		// Chooses the social page by comparing the localized continue text with one fixed Cyrillic
		// string. On a match one page opens; for any other text the other page opens.
		if (LocalizationManager.instance.GetLocalizedValue ("continue") == "Продолжить") {
			Application.OpenURL ("https://vk.com/example_game");
		} else {
			Application.OpenURL ("https://www.facebook.com/example_game/");
		}

	}
	void butTwitter(){
		GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
		Application.OpenURL ("https://twitter.com/example_game");
	}
	IEnumerator Exit(){
		GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut");
		// Waits half a second for the fade-out before loading Main.
		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene("Main");	
	}
}
