/*
 * Sets up the kitchen scene. It fades in, enables the hotspot colliders when flashlight state is
 * 1, and removes objects according to the static potCapRemove and MainScript.GamePorgress. It then
 * shows the text and the exit button and sends Check to the background sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class KitchenChapel : MonoBehaviour {
	/// <summary>
	/// A nonzero value makes every later Start destroy potCap and the four potBug objects. The
	/// field is static, so it outlives scene reloads.
	/// </summary>
	public static int potCapRemove;
	// Use this for initialization
	void Start () {
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
		if(inventory.flashLightOn==1){
			GameObject.Find("fonBlack").GetComponent<SpriteRenderer>().color = new Color(0f, 0f,0f, 0.6f);
			colOn();
		}
		if(potCapRemove>0){
			Destroy(GameObject.Find("potCap"));
			Destroy(GameObject.Find("potBug1"));
			Destroy(GameObject.Find("potBug2"));
			Destroy(GameObject.Find("potBug3"));
			Destroy(GameObject.Find("potBug4"));
		}
		// Progress 47 and above removes povareshka. colOn and colOff use the matching test of
		// below 47, so at progress 46 povareshka stays and its collider is toggled, while at 47 it
		// is gone and those methods skip it.
		if(MainScript.GamePorgress > 46)
			Destroy(GameObject.Find("povareshka"));
		GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text44"), SendMessageOptions.DontRequireReceiver);
		object[] but2 = {LocalizationManager.instance.GetLocalizedValue("but_exit"), "ChapelIn(36)"};
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut2",but2, SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
	}
	void colOn(){
		GameObject.Find("skalka").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("tumba").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("mycop").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("pot").GetComponent<BoxCollider2D>().enabled = true;
		// These checks use the same conditions Start uses when destroying objects. That way the
		// collider lines never reach an object Start removed, where Find would return null.
		if(potCapRemove==0)
			GameObject.Find("potCap").GetComponent<BoxCollider2D>().enabled = true;
		if(MainScript.GamePorgress < 47)
			GameObject.Find("povareshka").GetComponent<BoxCollider2D>().enabled = true;
	}
	void colOff(){
		GameObject.Find("skalka").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("tumba").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("mycop").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("pot").GetComponent<BoxCollider2D>().enabled = false;
		if(potCapRemove==0)
			GameObject.Find("potCap").GetComponent<BoxCollider2D>().enabled = false;
		if(MainScript.GamePorgress < 47)
			GameObject.Find("povareshka").GetComponent<BoxCollider2D>().enabled = false;
	}
}
