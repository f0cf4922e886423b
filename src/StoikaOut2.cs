/*
 * Sets up the outer reception counter scene and lets its list overlay lock the other hotspots.
 * Start plays the fade-in and sets the description. It sends buttons one, three and four to the
 * control panel, and adds button five only when hall2.showLift equals 1. colSwitch is public
 * because stoikaOutTouch calls it directly each time the list opens or closes.
 */
using UnityEngine;

/// <summary>
/// Scene controller for the outer reception counter.
/// </summary>
public class StoikaOut2 : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		GameObject.Find ("Black").GetComponent<Animation>().Play("ScaneIn");

		object[] but1={LocalizationManager.instance.GetLocalizedValue("hall2_but6"),"LadderOut2(8)"};
		object[] but3={LocalizationManager.instance.GetLocalizedValue("201_but1"),"Hall2(4)"};
		object[] but4={LocalizationManager.instance.GetLocalizedValue("stoikaOut_but1"),"StoikaIn2(6)"};
		// The lift button depends on state kept in hall2; any value other than 1 sends no fifth
		// button.
		if(hall2.showLift==1) 
		{object[] but5={LocalizationManager.instance.GetLocalizedValue("hall2_but4"),"Lift2(7)"};
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut5",but5,SendMessageOptions.DontRequireReceiver);}
		GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaOut_text1"),SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut1",but1,SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut3",but3,SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut4",but4,SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag("FonSound").BroadcastMessage("Check",SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Inverts the chair, two poster and lamp colliders. Because each call toggles rather than
	/// sets, calls must come in pairs, one when the list opens and one when it closes, or the
	/// hotspots stay disabled.
	/// </summary>
	public void colSwitch()
	{
		GameObject.Find("stul").GetComponent<BoxCollider2D>().enabled=!GameObject.Find("stul").GetComponent<BoxCollider2D>().isActiveAndEnabled;
		GameObject.Find("plakat1").GetComponent<BoxCollider2D>().enabled=!GameObject.Find("plakat1").GetComponent<BoxCollider2D>().isActiveAndEnabled;
		GameObject.Find("plakat2").GetComponent<BoxCollider2D>().enabled=!GameObject.Find("plakat2").GetComponent<BoxCollider2D>().isActiveAndEnabled;
		GameObject.Find("lampa").GetComponent<BoxCollider2D>().enabled=!GameObject.Find("lampa").GetComponent<BoxCollider2D>().isActiveAndEnabled;
	}
}
