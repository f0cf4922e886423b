/*
 * Shows localized title lines in the titles text, one per changeTitle call, then loads the Main
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class titlesChange : MonoBehaviour {

	/// <summary>
	/// Starts at 0, and the call from Start makes it 1, which shows titles_text1. The sixth call
	/// loads Main, and later calls change nothing.
	/// </summary>
	int num;
	
	void Start (){
			changeTitle();
	}
	
	void changeTitle () {
		
		num ++ ; 
		if (num == 1) {
			GameObject.Find ("titles").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue("titles_text1");

		}
		else if (num == 2) {
			GameObject.Find ("titles").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue("titles_text2");

		}
		else if (num == 3) {
			GameObject.Find ("titles").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue("titles_text3");
			
		}
		else if (num == 4) {
			GameObject.Find ("titles").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue("titles_text4");
			
		}
		else if (num == 5) {
			GameObject.Find ("titles").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue("titles_text5");
			
		}
		else if (num == 6) {
			SceneManager.LoadScene("Main");
		}
		
		
		
	}
	
}
