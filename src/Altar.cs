/*
 * Sets up the altar scene and its button panel from the shared crossTake stage. Start fades the
 * scene in, binds the two backgrounds by name and calls altarFront. altarFront shows the front
 * background, enables the clickable figures only when the flashlight is on, and hands off to
 * showBut for the stage-dependent text and buttons. altarBack swaps to the second background and
 * leaves only a back button, while colOn and colOff toggle the four figures' colliders together.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Altar : MonoBehaviour {

	/// <summary>
	/// Cross stage shared across scenes: checkCode sets 2 when the code is solved, altarTouch sets
	/// 3 once the cross is taken, and Barak removes pillow1 whenever it is above 0.
	/// </summary>
	public static int crossTake = 0;

	public GameObject fon1;
	public GameObject fon2;

	void Start () 
	{
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		// Both backgrounds are looked up by name here, overriding any Inspector value; this must
		// come before altarFront, which toggles both.
		fon1 = GameObject.Find ("fon");
		fon2 = GameObject.Find ("fon2");

		altarFront ();

		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);
	}

	void altarBack()
	{
		fon1.SetActive (false);
		fon2.SetActive (true);
		GameObject.FindWithTag ("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", new object[] 
			{LocalizationManager.instance.GetLocalizedValue("but_back"),""}, SendMessageOptions.DontRequireReceiver);

	}

	void altarFront()
	{
		fon2.SetActive (false);
		fon1.SetActive (true);

		// Without the flashlight the figures' colliders are left as the scene has them and the
		// overlay is not darkened.
		if (inventory.flashLightOn == 1)
		{
			GameObject.Find ("fonBlack").GetComponent<SpriteRenderer> ().color = new Color(0,0,0,0.6f);
			colOn ();
		} 

		GameObject.Find ("ContrlPanel").BroadcastMessage("ShowMenuAll", SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage("Hidebut", 4, SendMessageOptions.DontRequireReceiver);

		showBut ();
	}

	void colOn()
	{
		GameObject.Find ("jesus").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("hands").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("angel1").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("angel2").GetComponent<BoxCollider2D>().enabled = true;
	}

	void colOff()
	{
		GameObject.Find ("jesus").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("hands").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("angel1").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("angel2").GetComponent<BoxCollider2D>().enabled = false;
	}

	void showBut()
	{
		// Only at stage 2 is the cross made visible and clickable; at 3 it has already been taken
		// and destroyed.
		if (crossTake == 2)
		{
			GameObject.Find ("cruss").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("cruss").GetComponent<BoxCollider2D>().enabled = true;
		}

		// Stage 1 gets its own text; stages 0, 2 and 3 share the other one.
		if (crossTake == 1)
		{
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text37"), SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text38"), SendMessageOptions.DontRequireReceiver);
		}

		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut2", new object[] 
			{LocalizationManager.instance.GetLocalizedValue("but_back"),"ChapelIn(36)"}, SendMessageOptions.DontRequireReceiver);

		// Stage 1 adds a first button, stage 2 disables the panel, and any other stage adds
		// nothing here.
		if (crossTake == 1)
		{
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut1", new object[] 
				{LocalizationManager.instance.GetLocalizedValue("detective3_but7"),""}, SendMessageOptions.DontRequireReceiver);
		}
		else if (crossTake == 2)
		{
			GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
		}
	}
}
