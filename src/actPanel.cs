/*
 * Runs the act-selection panel. On start it loads artwork and localized labels for unlocked acts,
 * sizes the nine act buttons to the screen and wires each one to a coroutine picked by name.
 * Unlock progress is read from the static MainScript.OpenAct. A chosen act is written to the
 * static MainScript.ChooseAct before the "ActChange" scene loads. Button 0 instead logs an
 * analytics event and opens an external page, and the back button closes the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class actPanel : MonoBehaviour {


	void Start () {
		// Only acts 1 through OpenAct get artwork loaded from Resources; with OpenAct 3, Act1,
		// Act2 and Act3 get sprites and the other cards keep whatever image the scene gave them.
		for (int i = 1; i < MainScript.OpenAct+1; i++) 
		{
			GameObject.Find ("Act" + i + "/image").GetComponent<Image> ().sprite = Resources.Load<Sprite>("ActPanel/menu_act_act" + i);
		}
		GameObject.Find ("newFile").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue ("storyline");
		GameObject.Find ("back").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("back");
		for (int i = 0; i < 9; i++)
		{
			// Copying the loop variable gives each lambda its own value; capturing i directly
			// would leave every button with the final value of the loop.
			int x = i;
			// StartCoroutine with a string finds the IEnumerator method of that name on this
			// component, so button x runs akt0 to akt8 and those method names must stay in step
			// with the button names.
			GameObject.Find ("Act" + x).GetComponent<Button> ().onClick.AddListener (() => { StartCoroutine("akt" + x); });
			// Card size follows screen height at a 0.857 width-to-height ratio; on a
			// 1080-pixel-tall screen that is 600 high and 514.2 wide.
			GameObject.Find ("Act" + x).GetComponent<LayoutElement> ().preferredHeight = Screen.height / 1.8f;
			GameObject.Find ("Act" + x).GetComponent<LayoutElement> ().preferredWidth = (Screen.height / 1.8f) * 0.857f;
			// True when i is at most OpenAct, so with OpenAct 3 the cards Act0 to Act3 show
			// localized names.
			if (MainScript.OpenAct > i - 1) {
				GameObject.Find ("Act" + i +  "/actName").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("act" + i + "_name");
			}
		}
		GameObject.Find ("back").GetComponent<Button> ().onClick.AddListener (() => {back(); });
		// As the last sibling, Black renders above the other children of its parent, so the fade
		// covers the panel.
		GameObject.Find ("Black").transform.SetAsLastSibling ();
	}
	public void DestArrow()
	{
		Destroy (GameObject.Find ("next"));
	}
	/// <summary>
	/// Called before a scene change so that taps during the half-second fade cannot start a second
	/// transition.
	/// </summary>
	void remListeners()
	{
		for (int i = 0; i < 9; i++)
		{
			GameObject.Find ("Act" + i).GetComponent<Button> ().onClick.RemoveAllListeners ();
		}
		GameObject.Find ("back").GetComponent<Button> ().onClick.RemoveAllListeners ();
	}
	/// <summary>
	/// Closing the panel destroys this object, which also stops any of its running coroutines.
	/// </summary>
	void back()
	{
		GameObject.Find ("wrong").GetComponent<AudioSource> ().Play ();
		Destroy (this.gameObject);
	}

	/// <summary>
	/// Unlike the other act buttons, this one keeps its listeners and stays on the panel after
	/// opening the page.
	/// </summary>
	IEnumerator akt0()
	{
		GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
		Analytics.CustomEvent("openPlayMarket1");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.examplegame");
		yield return new WaitForSeconds (0.5f);
	}
	/// <summary>
	/// Act 1 has no unlock check and can always be chosen.
	/// </summary>
	IEnumerator akt1()
	{
		GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
		remListeners ();
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");
		GameObject.Find ("Script").GetComponent<Animation> ().Play ("SoundOff");
		// The wait lets the ScaneOut and SoundOff animations play before LoadScene replaces the
		// scene.
		yield return new WaitForSeconds (0.5f);
		// ChooseAct is static, so it keeps this value after the new scene loads.
		MainScript.ChooseAct = 1;
		SceneManager.LoadScene ("ActChange");
	}
	IEnumerator akt2()
	{
		// Act n needs OpenAct of at least n. When it is locked, only the wrong sound plays and the
		// listeners stay in place, so the player can pick another act.
		if (MainScript.OpenAct > 1) 
		{
			GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
			remListeners ();
			GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");
			GameObject.Find ("Script").GetComponent<Animation> ().Play ("SoundOff");
			yield return new WaitForSeconds (0.5f);
			MainScript.ChooseAct = 2;
			SceneManager.LoadScene ("ActChange");
		} 
		else 
		{
			GameObject.Find ("wrong").GetComponent<AudioSource> ().Play ();
		}
	}
	IEnumerator akt3()
	{
		if (MainScript.OpenAct > 2) 
		{
			GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
			remListeners ();
			GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");
			GameObject.Find ("Script").GetComponent<Animation> ().Play ("SoundOff");
			yield return new WaitForSeconds (0.5f);
			MainScript.ChooseAct = 3;
			SceneManager.LoadScene ("ActChange");
		} 
		else 
		{
			GameObject.Find ("wrong").GetComponent<AudioSource> ().Play ();
		}
	}
	IEnumerator akt4()
	{
		if (MainScript.OpenAct > 3) 
		{
			GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
			remListeners ();
			GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");
			GameObject.Find ("Script").GetComponent<Animation> ().Play ("SoundOff");
			yield return new WaitForSeconds (0.5f);
			MainScript.ChooseAct = 4;
			SceneManager.LoadScene ("ActChange");
		} 
		else 
		{
			GameObject.Find ("wrong").GetComponent<AudioSource> ().Play ();
		}
	}
	IEnumerator akt5()
	{
		if (MainScript.OpenAct > 4) 
		{
			GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
			remListeners ();
			GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");
			GameObject.Find ("Script").GetComponent<Animation> ().Play ("SoundOff");
			yield return new WaitForSeconds (0.5f);
			MainScript.ChooseAct = 5;
			SceneManager.LoadScene ("ActChange");
		} 
		else 
		{
			GameObject.Find ("wrong").GetComponent<AudioSource> ().Play ();
		}
	}
	IEnumerator akt6()
	{
		if (MainScript.OpenAct > 5) 
		{
			GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
			remListeners ();
			GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");
			GameObject.Find ("Script").GetComponent<Animation> ().Play ("SoundOff");
			yield return new WaitForSeconds (0.5f);
			MainScript.ChooseAct = 6;
			SceneManager.LoadScene ("ActChange");
		} 
		else 
		{
			GameObject.Find ("wrong").GetComponent<AudioSource> ().Play ();
		}
	}
	IEnumerator akt7()
	{
		if (MainScript.OpenAct > 6) 
		{
			GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
			remListeners ();
			GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");
			GameObject.Find ("Script").GetComponent<Animation> ().Play ("SoundOff");
			yield return new WaitForSeconds (0.5f);
			MainScript.ChooseAct = 7;
			SceneManager.LoadScene ("ActChange");
		} 
		else 
		{
			GameObject.Find ("wrong").GetComponent<AudioSource> ().Play ();
		}
	}
	/// <summary>
	/// akt3 to akt8 repeat akt2 with the threshold raised by one each time, so act 8 needs OpenAct
	/// of at least 8.
	/// </summary>
	IEnumerator akt8()
	{
		if (MainScript.OpenAct > 7) 
		{
			GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
			remListeners ();
			GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");
			GameObject.Find ("Script").GetComponent<Animation> ().Play ("SoundOff");
			yield return new WaitForSeconds (0.5f);
			MainScript.ChooseAct = 8;
			SceneManager.LoadScene ("ActChange");
		} 
		else 
		{
			GameObject.Find ("wrong").GetComponent<AudioSource> ().Play ();
		}
	}
}
