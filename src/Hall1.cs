/*
 * Prepares the hall scene on load. It plays the fade-in and picks the description by whether
 * MainScript.GamePorgress is below 67. It then sends five navigation buttons to the control panel,
 * each as a localized label plus a target string. The panel and sound objects are found by name or
 * tag, so they must exist when Start runs.
 */
using UnityEngine;

public class Hall1 : MonoBehaviour {

	
	// Use this for initialization
	void Start ()
	{   GameObject.Find ("Black").GetComponent<Animation>().Play("ScaneIn");
		if( MainScript.GamePorgress<67)
		{
			GameObject.Find ("ContrlPanel").BroadcastMessage ( "changeText", LocalizationManager.instance.GetLocalizedValue ( "hall1_text1" ), SendMessageOptions.DontRequireReceiver );
		}
		else
		{
			GameObject.Find ("ContrlPanel").BroadcastMessage ( "changeText", LocalizationManager.instance.GetLocalizedValue ( "hall1_text2" ), SendMessageOptions.DontRequireReceiver );
		}
		object[] but1={LocalizationManager.instance.GetLocalizedValue("ladderOut2_but1"),"LadderIn1(16)"};
		object[] but2={LocalizationManager.instance.GetLocalizedValue("hall1_but1"),"Reception(19)"};
		object[] but3={LocalizationManager.instance.GetLocalizedValue("hall1_but2"),"Tualet(20)"};
		// The key hall2_but4 is also used for the lift button in StoikaOut2, so editing that entry
		// changes both scenes.
		object[] but4={LocalizationManager.instance.GetLocalizedValue("hall2_but4"),"Lift1(21)"};
		object[] but5={LocalizationManager.instance.GetLocalizedValue("hall1_but3"),"Exit(22)"};
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut1",but1,SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut2",but2,SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut3",but3,SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut4",but4,SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut5",but5,SendMessageOptions.DontRequireReceiver);
		// Check is sent after the panel is filled; DontRequireReceiver lets the call pass silently
		// if no component handles it.
		GameObject.FindWithTag("FonSound").BroadcastMessage("Check",SendMessageOptions.DontRequireReceiver);
	}
	

}
