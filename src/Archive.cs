/*
 * Drives the archive scene: on load it fades in, picks an intro line by game progress, shows an
 * exit button and refreshes the background sound. textShow fills the file's title and two text
 * columns for the current numFile, then advances it through five entries. archiveTouch calls it
 * through the Script object before the file appears. hideFile plays the closing animation when the
 * file is closed or an item is taken from it.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Archive : MonoBehaviour {
	
	/// <summary>
	/// Index of the entry textShow will display next. It runs from 0 to 4 and then wraps, so after
	/// entry 4 the next file shown is entry 0 again.
	/// </summary>
	public static int numFile;
	/// <summary>
	/// archiveTouch sets this to 1 once the photo is picked up, so the photo is not offered again.
	/// </summary>
	public static int takePhotoWoman;
	void Start () {
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		object[] pars = new object[2];
		pars [0] = LocalizationManager.instance.GetLocalizedValue ("but_exit");
		// Below 67 the first intro line is used, otherwise the second.
		if(MainScript.GamePorgress < 67){
			GameObject.Find("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("archive_text1"), SendMessageOptions.DontRequireReceiver);
		}else{
			GameObject.Find("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("archive_text2"), SendMessageOptions.DontRequireReceiver);
		}
		// The button gets an array of its label and this target string.
		pars [1] = "Hall1(18)";
		GameObject.Find("ContrlPanel").BroadcastMessage ("showBut2", pars, SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	}
	IEnumerator hideFile(){
		GameObject.Find ("fon").GetComponent<Animation> ().Play ("hideFile");
		// Progress 35 is set when the key is taken. From then on, closing the file also asks the
		// control panel to show its text.
		if(MainScript.GamePorgress == 35)
		{
			GameObject.Find ("ContrlPanel").BroadcastMessage ("ShowText", SendMessageOptions.DontRequireReceiver);

		}
		yield return new WaitForSeconds(1.2F);
	}
	void textShow(){
		
		if (numFile == 0) {
			GameObject.Find ("fileName").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("archive_text3");
			GameObject.Find ("fileTextLeft").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("archive_text4");
			GameObject.Find ("fileTextRight").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("archive_text5");

		}else if (numFile == 1) {

			// Showing entry 1 raises progress to 34 but never lowers it. At 34, archiveTouch
			// reveals the key when this page is opened.
			if (MainScript.GamePorgress < 34) {
				MainScript.GamePorgress = 34;
			}
			GameObject.Find ("fileName").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("archive_text6");
			GameObject.Find ("fileTextLeft").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("archive_text7");
			GameObject.Find ("fileTextRight").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("archive_text8");


		}else if (numFile == 2) {

			GameObject.Find ("fileName").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("archive_text9");
			GameObject.Find ("fileTextLeft").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("archive_text10");
			GameObject.Find ("fileTextRight").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("archive_text11");

		}else if (numFile == 3) {
			
			
			
			GameObject.Find ("fileName").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("archive_text12");
			GameObject.Find ("fileTextLeft").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("archive_text13");
			GameObject.Find ("fileTextRight").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("archive_text14");

		}else if (numFile == 4) {
			
			
			
			GameObject.Find ("fileName").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("archive_text15");
			GameObject.Find ("fileTextLeft").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("archive_text16");
			GameObject.Find ("fileTextRight").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("archive_text17");
			// Set to -1 so the increment below gives 0. Example: a call with numFile 3 shows entry
			// 3 and leaves 4; the next call shows entry 4 and leaves 0.
			numFile = -1;

		}



		numFile++;
	}
}
