/*
 * Shows a description for each clicked hall hotspot, chosen by GameObject name; unlike the other
 * hotspot handlers, it ignores any selected inventory item.
 */
using UnityEngine;

public class hall1Touch : MonoBehaviour {
	
	void OnMouseDown()
	{

		if(name=="tualet")
		{GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("hall1_text3"),SendMessageOptions.DontRequireReceiver);}
		else if(name=="reception")
		{GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("hall1_text4"),SendMessageOptions.DontRequireReceiver);}
		else if(name=="lift")
		{
			// The lift has three stages: below 22, from 22 up to below 67, and 67 or more. For
			// example, progress 30 fails the first test and shows hall1_text6.
			if(MainScript.GamePorgress < 22)
			{GameObject.Find ("ContrlPanel").BroadcastMessage ( "changeText", LocalizationManager.instance.GetLocalizedValue ( "hall1_text5" ), SendMessageOptions.DontRequireReceiver );}
			else if(MainScript.GamePorgress < 67)
			{GameObject.Find ("ContrlPanel").BroadcastMessage ( "changeText", LocalizationManager.instance.GetLocalizedValue ( "hall1_text6" ), SendMessageOptions.DontRequireReceiver );}
			else{GameObject.Find ("ContrlPanel").BroadcastMessage ( "changeText", LocalizationManager.instance.GetLocalizedValue ( "hall1_text7" ), SendMessageOptions.DontRequireReceiver );}


		}
		else if(name=="door")
		{GameObject.Find ( "ContrlPanel" ).BroadcastMessage ( "changeText", LocalizationManager.instance.GetLocalizedValue ( "hall1_text8" ), SendMessageOptions.DontRequireReceiver );}

	}
}
