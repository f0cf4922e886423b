/*
 * Sets up the police bedroom on entry: it fades in, picks the opening text and the state of shkaf,
 * cat and door from bedNews, flips the room colliders and shows a navigation button. ScaneText
 * shows a text with the skip button, or fades out and loads the Subscribe scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class policeBedroom : MonoBehaviour {
	/// <summary>
	/// policeBedroomTouch advances this from 0 to 2 through door taps. Any value above 0 makes
	/// Start rebuild the room as it is after the cat appears.
	/// </summary>
	public static int bedNews;
	void Start () {
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn"); 
		if (bedNews == 0) {
			GameObject.Find("shkaf").GetComponent<Animation>().Play("shoroh");
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police4_text1"), SendMessageOptions.DontRequireReceiver);	 
		} else {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police4_text2"), SendMessageOptions.DontRequireReceiver);	 
			Destroy(GameObject.Find("shoroh"));
			Destroy(GameObject.Find("cat"));
			// Places the door at the position used once the cat has appeared.
			GameObject.Find("door").GetComponent<Transform>().localPosition = new Vector3(-0.05f,0.08f,0);
		}
		colSwitch();
		object[] but3 = new object[2];
		but3[0] = LocalizationManager.instance.GetLocalizedValue("detective2_but6");
		but3[1] = 	"Kitchen(62)";
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut3",but3,SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
	}
	void colSwitch(){
		// Each line inverts one collider's state, so a second call undoes the first.
		GameObject.Find("doorCol").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("doorCol").GetComponent<BoxCollider2D>().isActiveAndEnabled;
		GameObject.Find("cloth").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("cloth").GetComponent<BoxCollider2D>().isActiveAndEnabled;
		GameObject.Find("elka").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("elka").GetComponent<BoxCollider2D>().isActiveAndEnabled;
		GameObject.Find("bed").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("bed").GetComponent<BoxCollider2D>().isActiveAndEnabled;
		GameObject.Find ("lock").GetComponent<BoxCollider2D> ().enabled = !GameObject.Find ("lock").GetComponent<BoxCollider2D> ().isActiveAndEnabled;
		GameObject.Find ("optic").GetComponent<BoxCollider2D> ().enabled = !GameObject.Find ("optic").GetComponent<BoxCollider2D> ().isActiveAndEnabled;
	}
	IEnumerator ScaneText(int SkipText){
		// SkipText 1 shows a text with the skip button, and 2 fades out and loads Subscribe after
		// 2 seconds. Any other value does nothing.
		if (SkipText == 1) {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police4_text14"), SendMessageOptions.DontRequireReceiver);	 
			GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip",SendMessageOptions.DontRequireReceiver);
		}
		if(SkipText == 2){
			GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut"); 
			yield return new WaitForSeconds(2.0f);
			SceneManager.LoadScene("Subscribe");
		}
	}
}
