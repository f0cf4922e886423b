/*
 * Reacts to clicks on the exit hall's hotspots by GameObject name. Each hotspot first checks the
 * selected inventory item and sends bedItem when one is held. Otherwise most hotspots choose
 * between two texts by whether MainScript.GamePorgress is below 67. The TV hotspot instead opens
 * the close-up: it hides the panel controls and inventory, turns the TV sprites on, then calls
 * Exit.showTelek and colSwitch, which telekTouch reverses on close.
 */
using UnityEngine;

public class exitTouch : MonoBehaviour {


	void OnMouseDown()
	{
		// Names must match the scene objects exactly; a click on an object with any other name
		// does nothing.
		if(name=="divan")
		{
			if(inventory.invObjName==string.Empty||inventory.invObjName==null){
				if(MainScript.GamePorgress< 67){GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("exit_text3"),SendMessageOptions.DontRequireReceiver);}
				else{GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("exit_text4"),SendMessageOptions.DontRequireReceiver);}
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else if(name=="telek")
		{
			if(inventory.invObjName==string.Empty||inventory.invObjName==null){
				GameObject.Find("ContrlPanel").BroadcastMessage ( "HideControls", SendMessageOptions.DontRequireReceiver );
				GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver );
				// These two renderers are enabled directly before showTelek applies its own
				// isVisible-based toggle to them.
				GameObject.Find("telekFull").GetComponent<SpriteRenderer>().enabled=true;
				GameObject.Find("telekScreen").GetComponent<SpriteRenderer>().enabled=true;
				GameObject.Find("Script").GetComponent<Exit>().showTelek();
				// Sent as a message because Exit.colSwitch is private; it toggles off the room
				// hotspots that lie under the close-up.
				GameObject.Find("Script").BroadcastMessage("colSwitch",SendMessageOptions.DontRequireReceiver);
		}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
        else if (name=="tumba")
        {
            if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
                if (MainScript.GamePorgress < 67) { GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("exit_text5"),SendMessageOptions.DontRequireReceiver); }
                else { GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("exit_text6"),SendMessageOptions.DontRequireReceiver); }
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (name == "oknoRight"||name=="oknoLeft")
            {
            if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
                if (MainScript.GamePorgress < 67) { GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("exit_text7"),SendMessageOptions.DontRequireReceiver); }
                else { GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("exit_text8"),SendMessageOptions.DontRequireReceiver); }
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
            }

        }
        else if (name == "door")
        {
            if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
                if (MainScript.GamePorgress < 67)
                {
                    // Below 67 the door also receives closeDoor with argument 0 before its text;
                    // from 67 up only the text changes.
                    GameObject.Find("ContrlPanel").BroadcastMessage("closeDoor",0,SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("ContrlPanel").BroadcastMessage( "changeText", LocalizationManager.instance.GetLocalizedValue( "exit_text9" ), SendMessageOptions.DontRequireReceiver );
                }
                else
                { GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("exit_text10"),SendMessageOptions.DontRequireReceiver); }
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
