/*
 * Handles clicks on the chapel interior objects whose colliders ChapelIn.colOn enables. It
 * branches on the object's name. With no item selected it shows a localized description; with an
 * item selected it broadcasts bedItem. The two windows share one text, and so do the two chair
 * rows. Clicking either figure also broadcasts touche to the object named Script, which advances
 * the figure sequence.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class chapelInTouch : MonoBehaviour {

	void OnMouseDown () 
	{

		// Both window objects lead to text30, so either can be clicked for the same result.
		if((gameObject.name == "window1") || (gameObject.name == "window2"))
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text30"),SendMessageOptions.DontRequireReceiver);	
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if((gameObject.name == "chairs1") || (gameObject.name == "chairs2"))
		{
			// chairs1 and chairs2 share text31; only one row is enabled at a time, depending on
			// which figure remains.
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text31"),SendMessageOptions.DontRequireReceiver);	
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if(gameObject.name == "leftDoor")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text32"),SendMessageOptions.DontRequireReceiver);	

			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if(gameObject.name == "rightDoor")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text33"),SendMessageOptions.DontRequireReceiver);	

			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if(gameObject.name == "tumba")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text34"),SendMessageOptions.DontRequireReceiver);	
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if(gameObject.name == "altar")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text35"),SendMessageOptions.DontRequireReceiver);	
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if((gameObject.name == "act6_screamer1") || (gameObject.name == "act6_screamer2"))
		{
			// Both figure names share one branch, because the scene script works out from its own
			// counter which figure is being touched.
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text36"),SendMessageOptions.DontRequireReceiver);	
				// touche disables this figure's collider, so the text and touche run only once per
				// figure.
				GameObject.Find("Script").BroadcastMessage("touche",SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
