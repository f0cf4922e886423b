/*
 * Builds the bathroom on each entry: it fades in, sets the room text and a navigation button, and
 * rebuilds the room from the static counters bathNews and bedroomKey, which bathroomTouch
 * advances. colSwitch flips colliders, and bathroomTouch also calls it by message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bathroom : MonoBehaviour {
	public static int bathNews;
	public static int toiletNum;
	/// <summary>
	/// The value is 0 before the toilet wait, 1 after it, 2 once the key is taken, and 3 after the
	/// key opens the bedroom lock.
	/// </summary>
	public static int bedroomKey;
	void Start () {
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn"); 
		object[] but2 = new object[2];
		but2[0] = LocalizationManager.instance.GetLocalizedValue("detective2_but6");
		bathroomText();
		but2[1] = 	"Kitchen(62)";
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut2",but2,SendMessageOptions.DontRequireReceiver);
		colSwitch();
		if(bathNews > 0){
			if (bathNews == 2){
				Destroy(GameObject.Find("news"));
				Destroy(GameObject.Find("news1"));
				Destroy(GameObject.Find("news2"));
			}
			GameObject.Find("shtorka").GetComponent<Transform>().localScale =  new Vector3(0.11f,1,1);
			Destroy(GameObject.Find("cry"));
		}
		GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
	}
	void bathroomText(){
		if (bathNews == 0) {
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police3_text1"), SendMessageOptions.DontRequireReceiver); 
		} else {
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police3_text2"), SendMessageOptions.DontRequireReceiver); 		
		}
			
	}
	void colSwitch(){
		// Each line flips a collider, so paired calls must see the same counters or a collider is
		// left stuck. piss relies on this: its second call sees bedroomKey 1 and, with bathNews
		// above 0, turns the tank on.
		GameObject.Find("tualet").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("tualet").GetComponent<BoxCollider2D>().isActiveAndEnabled;
		if(bathNews == 0){
			GameObject.Find("shtorka").GetComponent<PolygonCollider2D>().enabled = !GameObject.Find("shtorka").GetComponent<PolygonCollider2D>().isActiveAndEnabled;
		}
		if (bathNews == 1){
			GameObject.Find("news").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("news").GetComponent<BoxCollider2D>().isActiveAndEnabled;
		}
		if(bedroomKey > 0 && bathNews > 0){
			GameObject.Find ("bachek").GetComponent<BoxCollider2D> ().enabled = !GameObject.Find ("bachek").GetComponent<BoxCollider2D> ().isActiveAndEnabled;
		}
		GameObject.Find ("raka").GetComponent<BoxCollider2D> ().enabled = !GameObject.Find ("raka").GetComponent<BoxCollider2D> ().isActiveAndEnabled;
	}
}
