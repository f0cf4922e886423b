/*
 * Handles clicks on the objects in the barracks by branching on the clicked object's name. Every
 * branch first checks that no item is selected (invObjName empty or null); otherwise it broadcasts
 * bedItem, except that the door also accepts the ic_keyChulan item. Each pillow-and-diary pair
 * works in two steps. Clicking a pillow opens its diary, blurs the view, disables the scene
 * colliders and destroys the pillow. Clicking that diary sets a static flag on another class,
 * restores the colliders and text, and destroys the diary. Opening the door with the key removes
 * the key and sets progress to 49.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class barakTouch : MonoBehaviour {

	void OnMouseDown () 
	{
		

		if(gameObject.name == "pillow1")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("fon").GetComponent<Animation>().Play("showDiary1");
				GameObject.Find("showList").GetComponent<AudioSource>().Play();
				// Sorting order 30 draws the diary above scene sprites with lower order.
				GameObject.Find("diary1").GetComponent<SpriteRenderer>().sortingOrder = 30;
				GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
				GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
				// colOff goes to the object named Script so the scene behind the open diary cannot
				// be clicked.
				GameObject.Find("Script").BroadcastMessage("colOff",SendMessageOptions.DontRequireReceiver);
				// The argument identifies which diary is open: pillow1 sends 1 and pillow2 sends
				// 2.
				GameObject.Find("Script").BroadcastMessage("onCollider",1,SendMessageOptions.DontRequireReceiver);
				// Removing the pillow makes this branch a one-time action per scene load.
				Destroy(gameObject);	
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}	
		}
		else
		if(gameObject.name == "diary1")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{
				
				Analytics.CustomEvent("act6SawHint1");
				
				GameObject.Find("showList").GetComponent<AudioSource>().Play();
				// Altar.crossTake is static, so the flag outlives this destroyed diary and the
				// scene.
				Altar.crossTake = 1;
				GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
				// Re-enables the colliders that the pillow click turned off.
				GameObject.Find("Script").BroadcastMessage("colOn",SendMessageOptions.DontRequireReceiver);
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text55"),SendMessageOptions.DontRequireReceiver);
				Destroy(gameObject);
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if(gameObject.name == "pillow2")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("fon").GetComponent<Animation>().Play("showDiary2");
				GameObject.Find("showList").GetComponent<AudioSource>().Play();
				GameObject.Find("diary2").GetComponent<SpriteRenderer>().sortingOrder = 30;
				GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
				GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
				GameObject.Find("Script").BroadcastMessage("colOff",SendMessageOptions.DontRequireReceiver);
				GameObject.Find("Script").BroadcastMessage("onCollider",2,SendMessageOptions.DontRequireReceiver);
				Destroy(gameObject);	
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}	
		}
		else
		if(gameObject.name == "diary2")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{
				
				Analytics.CustomEvent("act6SawHint2");
				
				GameObject.Find("showList").GetComponent<AudioSource>().Play();
				// Barak.showHintAltar is static and plays the same role for the second diary that
				// crossTake plays for the first.
				Barak.showHintAltar = 1;
				GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
				GameObject.Find("Script").BroadcastMessage("colOn",SendMessageOptions.DontRequireReceiver);
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text56"),SendMessageOptions.DontRequireReceiver);
				Destroy(gameObject);
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if(gameObject.name == "door")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				// Before progress 49 the door is still locked: it shows text57 and sends closeDoor
				// with 0.
				if(MainScript.GamePorgress < 49)
				{
					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text57"),SendMessageOptions.DontRequireReceiver);		
					GameObject.Find("ContrlPanel").BroadcastMessage("closeDoor",0,SendMessageOptions.DontRequireReceiver);		
				}
				else
				{
					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text58"),SendMessageOptions.DontRequireReceiver);	
				}				
			}
			else
			if(inventory.invObjName == "ic_keyChulan")
			{
				
				Analytics.CustomEvent("act6OpenChulan");
				// Slot 0 holds the item name and slot 1 holds that entry's invObjNum as text. If
				// several entries match, the last one wins; if none match, slot 1 stays null.
				object[] tempName = new object[2];
				tempName[0] = "ic_keyChulan";
				inventory.invList.ForEach(delegate(invBase item) 
				{
					if(item.invObjName == "ic_keyChulan")
					{
						// Concatenating with string.Empty turns the integer into its decimal
						// string, for example 3 becomes "3".
						tempName[1] = string.Empty+item.invObjNum;						
					}
				});
				GameObject.FindWithTag("inv").BroadcastMessage("DelItem",tempName, SendMessageOptions.DontRequireReceiver);	
				// Progress is set directly to 49, so later empty-hand clicks on the door show
				// text58.
				MainScript.GamePorgress = 49;
				GameObject.Find("openDoor").GetComponent<AudioSource>().Play();
				// Asks the scene script on Script to show its buttons now that the door is open.
				GameObject.Find("Script").BroadcastMessage("showBut",SendMessageOptions.DontRequireReceiver);
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text59"),SendMessageOptions.DontRequireReceiver);		

			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if(gameObject.name == "cruss")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text60"),SendMessageOptions.DontRequireReceiver);	
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if(gameObject.name == "wall")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text61"),SendMessageOptions.DontRequireReceiver);	
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if(gameObject.name == "bed")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text62"),SendMessageOptions.DontRequireReceiver);	
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
