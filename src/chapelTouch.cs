/*
 * Handles clicks on the chapel exterior, branching on the object's name, and drives progress 40 to
 * 43 through the door boards and the window. Crowbar clicks on the door remove one board per click
 * and raise progress from 40 to 41, then to 42. Clicking the open window at 42 raises progress to
 * 43 and asks the scene script to add the window button. Other objects show fixed localized texts
 * when no item is selected and broadcast bedItem otherwise.
 */
using UnityEngine;

public class chapelTouch : MonoBehaviour {

	void OnMouseDown () 
	{
		if(gameObject.name == "tower")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text11"),SendMessageOptions.DontRequireReceiver);			
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if(gameObject.name == "windowClose")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text12"),SendMessageOptions.DontRequireReceiver);			
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if(gameObject.name == "windowOpen")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				// Below 42 the window is still blocked. From 42 on it shows text14, and exactly at
				// 42 progress moves to 43 and WindowBut is broadcast so the button appears without
				// a reload. Later loads get it from Chapel.Start.
				if(MainScript.GamePorgress < 42)
				{
					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text13"),SendMessageOptions.DontRequireReceiver);			
				}
				else
				if(MainScript.GamePorgress > 41)
				{
					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text14"),SendMessageOptions.DontRequireReceiver);			
					if(MainScript.GamePorgress == 42)
					{
						MainScript.GamePorgress = 43;
						GameObject.Find("Script").BroadcastMessage("WindowBut",SendMessageOptions.DontRequireReceiver);	
					}
				}


			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if(gameObject.name == "mountain")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text15"),SendMessageOptions.DontRequireReceiver);				
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if(gameObject.name == "smog")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text16"),SendMessageOptions.DontRequireReceiver);				
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if(gameObject.name == "door")
		{
			// The crowbar branch is checked before the empty-hand branch, so it wins when that
			// item is selected.
			if(inventory.invObjName == "ic_crowbar")
			{
				if(MainScript.GamePorgress < 42)
				{
					// Example: at 40 one click makes it 41 and removes wood1; the next makes it 42
					// and removes wood2. Below 40, progress and the boards stay unchanged, but
					// text17 and the sound still play.
					if(MainScript.GamePorgress == 40)
					{
						MainScript.GamePorgress = 41;
						Destroy(GameObject.Find("wood1"));
					}
					else 
					if(MainScript.GamePorgress == 41)
					{
						MainScript.GamePorgress = 42;
						Destroy(GameObject.Find("wood2"));
					}
					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text17"),SendMessageOptions.DontRequireReceiver);			
					GameObject.Find("doorFomka").GetComponent<AudioSource>().Play();
				}
				else
				{
					// At 42 or more both boards are already gone, so only text18 is shown.
					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text18"),SendMessageOptions.DontRequireReceiver);				
				}
			}			
			else
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				// With an empty hand, exactly 42 gives text19 and any other progress gives text20.
				// Holding an item other than the crowbar does nothing here.
				if(MainScript.GamePorgress == 42)
				{
					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text19"),SendMessageOptions.DontRequireReceiver);	
				}
				else
				{
					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text20"),SendMessageOptions.DontRequireReceiver);				
				}			
			}

		}
	}
}
