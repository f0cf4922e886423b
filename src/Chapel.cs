/*
 * Prepares the chapel scene in Start: it plays the "ScaneIn" clip on Black, removes the boards
 * wood1 and wood2 according to MainScript.GamePorgress, shows a localized text and the first
 * button, and seeds an empty inventory. WindowBut adds the second button; chapelTouch also
 * broadcasts it to the object named Script.
 */
using UnityEngine;

public class Chapel : MonoBehaviour 
{
	

	void Start () 
	{
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
		
		// Thresholds match chapelTouch's crowbar steps: progress 41 removes wood1, 42 removes both
		// boards, and 43 or more also shows the window button.
		if(MainScript.GamePorgress > 40)
		{
			Destroy(GameObject.Find("wood1"));
		}
		if(MainScript.GamePorgress > 41)
		{
			Destroy(GameObject.Find("wood2"));
		}
		if(MainScript.GamePorgress > 42)
		{
			WindowBut();
		}


		GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text10"),SendMessageOptions.DontRequireReceiver);
		if(inventory.invList.Count == 0)
		{
			// Runs only on an empty inventory, so the new entry is numbered Count+1, which is 1.
			inventory.invList.Add (new invBase (inventory.invList.Count+1, "ic_flashlight"));///Добавление в сведения о сумке.		
			GameObject.FindWithTag("inv").BroadcastMessage("AddItem",inventory.invList[inventory.invList.Count - 1].invObjName, SendMessageOptions.DontRequireReceiver);
			
		}
		
		object[] butList = new object[2];		
		butList[0] = LocalizationManager.instance.GetLocalizedValue("detective1_but2");
		butList[1] ="CarBack(15)";
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut1",butList,SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
	}

	void WindowBut()
	{
		object[] butList = new object[2];
		butList[0] = LocalizationManager.instance.GetLocalizedValue("detective3_but1");
		butList[1] ="Window(35)";
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut2",butList,SendMessageOptions.DontRequireReceiver);	
	}
}
