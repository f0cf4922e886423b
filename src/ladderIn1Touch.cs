/*
 * Handles clicks on the stairwell hotspots door, znak, words and words2. Each shows its own text
 * when nothing is selected and sends bedItem to the panel when an inventory item is held.
 */
using UnityEngine;

public class ladderIn1Touch : MonoBehaviour {
	
	void OnMouseDown()
	{
		if(name=="door")
		{
			if(inventory.invObjName==string.Empty||inventory.invObjName==null)
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("ladder1_text3"),SendMessageOptions.DontRequireReceiver);
			}
			else{GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);}

		}
		else if(name=="znak")
		{
			if(inventory.invObjName==string.Empty||inventory.invObjName==null)
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("ladder1_text4"),SendMessageOptions.DontRequireReceiver);
			}
			else{GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);}
		}
		else if(name=="words"||name=="words2")
		{
			if(inventory.invObjName==string.Empty||inventory.invObjName==null)
			{
				// Both word objects share this one text, so clicking either name shows
				// ladder1_text5.
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("ladder1_text5"),SendMessageOptions.DontRequireReceiver);
			}
			else{GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);}

		}
	}
}
