/*
 * Plays the in-car cutscene: a fade in, a scripted delay, then a recorded monologue in steps,
 * ending with a scene load. Start begins startRec, which after seven seconds plays the first clip
 * and line and shows the skip button. ScaneText then handles one step per call, and its argument
 * selects the step. Each audio step picks a Russian or English clip by comparing the localized
 * "continue" text with a fixed Russian word, and pairs the clip with a localized line. Steps 1 to
 * 5 play the next clip and show the skip button again; step 6 hides the hand and leaves the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class butCarIn : MonoBehaviour {

	void Start () 
	{
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
		StartCoroutine("startRec");
		// Asks the object tagged FonSound to run Check. With DontRequireReceiver, nothing fails if
		// it has no such handler.
		GameObject.FindWithTag("FonSound").BroadcastMessage ("Check",SendMessageOptions.DontRequireReceiver);
	}

	IEnumerator startRec()
	{

		// The delays add up to 5 s and then 2 s, so the first clip starts 7 s after Start.
		yield return new WaitForSeconds (5);
		GameObject.Find("leftHand").GetComponent<Animation>().Play("leftHand");

		yield return new WaitForSeconds (2);
		GameObject.Find("recorder").GetComponent<AudioSource>().Play();

		// The clip variant follows the localization. When the continue text equals this word, the
		// unsuffixed clip loads; otherwise the _eng clip loads. Every other language therefore
		// gets the English audio.
		if(LocalizationManager.instance.GetLocalizedValue("continue")=="Продолжить")
		{
			GameObject.Find("dean").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act2/CarIn/Sounds/dean1");
		}
		else 
		{
			GameObject.Find("dean").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act2/CarIn/Sounds/dean_eng1");
		}
		GameObject.Find("dean").GetComponent<AudioSource>().Play();

		GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text1"), SendMessageOptions.DontRequireReceiver);
		
		// The skip button is shown after this first line, and each of steps 1 to 5 shows it again
		// after its own line.
		GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Step n (1 to 5) plays clip dean(n+1) or dean_eng(n+1) together with line
	/// detective1_text(n+1). For example, SkipText 3 gives dean4 and detective1_text4. Values
	/// outside 1 to 6 match no block and do nothing.
	/// </summary>
	IEnumerator ScaneText(int SkipText)
	{
		if(SkipText==1)
		{
			if(LocalizationManager.instance.GetLocalizedValue("continue")=="Продолжить")
			{
				GameObject.Find("dean").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act2/CarIn/Sounds/dean2");
			}
			else 
			{
				GameObject.Find("dean").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act2/CarIn/Sounds/dean_eng2");
			}
			GameObject.Find("dean").GetComponent<AudioSource>().Play();
			
			GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text2"), SendMessageOptions.DontRequireReceiver);
			
			GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
		}
		if(SkipText==2)
		{
			if(LocalizationManager.instance.GetLocalizedValue("continue")=="Продолжить")
			{
				GameObject.Find("dean").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act2/CarIn/Sounds/dean3");
			}
			else 
			{
				GameObject.Find("dean").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act2/CarIn/Sounds/dean_eng3");
			}
			GameObject.Find("dean").GetComponent<AudioSource>().Play();
			
			GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text3"), SendMessageOptions.DontRequireReceiver);
			
			GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
		}
		if(SkipText==3)
		{
			if(LocalizationManager.instance.GetLocalizedValue("continue")=="Продолжить")
			{
				GameObject.Find("dean").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act2/CarIn/Sounds/dean4");
			}
			else 
			{
				GameObject.Find("dean").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act2/CarIn/Sounds/dean_eng4");
			}
			GameObject.Find("dean").GetComponent<AudioSource>().Play();
			
			GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text4"), SendMessageOptions.DontRequireReceiver);
			
			GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
		}
		if(SkipText==4)
		{
			if(LocalizationManager.instance.GetLocalizedValue("continue")=="Продолжить")
			{
				GameObject.Find("dean").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act2/CarIn/Sounds/dean5");
			}
			else 
			{
				GameObject.Find("dean").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act2/CarIn/Sounds/dean_eng5");
			}
			GameObject.Find("dean").GetComponent<AudioSource>().Play();
			
			GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text5"), SendMessageOptions.DontRequireReceiver);
			
			GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
		}
		if(SkipText==5)
		{
			if(LocalizationManager.instance.GetLocalizedValue("continue")=="Продолжить")
			{
				GameObject.Find("dean").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act2/CarIn/Sounds/dean6");
			}
			else 
			{
				GameObject.Find("dean").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act2/CarIn/Sounds/dean_eng6");
			}
			GameObject.Find("dean").GetComponent<AudioSource>().Play();
			
			GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text6"), SendMessageOptions.DontRequireReceiver);
			
			GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
		}
		if(SkipText==6)
		{
			// The voice is stopped before the fade, so no clip keeps playing into the ending.
			GameObject.Find("leftHand").GetComponent<Animation>().Play("leftHandHide");
			GameObject.Find("dean").GetComponent<AudioSource>().Stop();
			
			// Step 6 waits 2 s, fades out, waits 1 s, plays the car-stop sound and waits 1 s more,
			// so 4 s pass before the scene loads.
			yield return new WaitForSeconds (2);
			GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut");
			
			yield return new WaitForSeconds (1);
			GameObject.Find("carStop").GetComponent<AudioSource>().Play();

			yield return new WaitForSeconds (1);
			// The scene is loaded by name, so this string must match a scene in the build
			// settings.
			SceneManager.LoadScene("CarInStop(12)");
		}
	}

}
