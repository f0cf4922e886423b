/*
 * Handles taps on the objects behind the car, choosing a branch by the tapped object's name. With
 * no inventory item selected, each object shows a localized line or moves the shared
 * MainScript.GamePorgress story counter forward. With another item selected, the control panel
 * gets "bedItem". The rag needs two taps and then reveals the crowbar, and the crowbar needs two
 * taps (close-up, then pick-up) before it joins the inventory. The crowbar item then breaks the
 * two lights through the shared butCarBack.brokLight state. Every message is sent by
 * BroadcastMessage with DontRequireReceiver, so a target without a handler raises no error.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class butCarBackTouch : MonoBehaviour {

	/// <summary>
	/// Counts taps on the rag. It is an instance field, so it starts from 0 whenever this object is
	/// created.
	/// </summary>
	int count=0;

	void OnMouseDown()
	{
		// The object names differ, so at most one of these separate if blocks matches. The light
		// block is the only one that accepts two names.
		if(this.gameObject.name=="health")
		{	
			// An empty or null selection means no item is in hand. Any other value counts as using
			// that item on the object.
			if (inventory.invObjName == string.Empty||inventory.invObjName == null)
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text33"), SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}

		if(this.gameObject.name=="shina")
		{	
			if (inventory.invObjName == string.Empty||inventory.invObjName == null)
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text34"), SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}

		if(this.gameObject.name=="tryapka")
		{	
			if (inventory.invObjName == string.Empty||inventory.invObjName == null)
			{

				// The first tap shows a line. The second moves progress forward, reveals the
				// crowbar and destroys the rag, so no third tap is handled.
				count++;
				if(count==1)
				{
					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text35"), SendMessageOptions.DontRequireReceiver);
				}
				else if(count==2)
				{
					// The same rag serves three story passes: 11→12, 37→38 and 61→62. Any other
					// value leaves progress unchanged, but the crowbar is still revealed.
					if(MainScript.GamePorgress==11)
					{
						MainScript.GamePorgress=12;
					}
					else if (MainScript.GamePorgress == 37)
					{
						MainScript.GamePorgress=38;
					}
					else if (MainScript.GamePorgress == 61)
					{
						MainScript.GamePorgress=62;
					}

					// Enabling both the collider and the renderer makes the crowbar visible and
					// tappable at once.
					GameObject.Find("crowbar").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("crowbar").GetComponent<SpriteRenderer> ().enabled = true;
					Destroy (this.gameObject);
				}
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}	

		if(this.gameObject.name=="light"||this.gameObject.name=="light2")
		{	
			if (inventory.invObjName == string.Empty||inventory.invObjName == null)
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text36"), SendMessageOptions.DontRequireReceiver);
			}
			else if (inventory.invObjName == "ic_crowbar")
			{
				// brokLight is 0 when no light is broken, 1 or 2 for the first one broken, and 3
				// when both are broken. For example, tapping light2 at 0 sets it to 2, and then
				// tapping light sets it to 3 and shows both sprites.
				if(butCarBack.brokLight==0)
				{
					if(this.gameObject.name=="light")
					{
						Analytics.CustomEvent("act2BrokenLight1");
						butCarBack.brokLight=1;
						GameObject.Find("light").GetComponent<SpriteRenderer> ().enabled = true;
					}
					else if(this.gameObject.name=="light2")
					{
						Analytics.CustomEvent("act2BrokenLight2");
						butCarBack.brokLight=2;
						GameObject.Find("light2").GetComponent<SpriteRenderer> ().enabled = true;
					}
					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text37"), SendMessageOptions.DontRequireReceiver);
				}
				else if((butCarBack.brokLight==1&&this.gameObject.name=="light2")||(butCarBack.brokLight==2&&this.gameObject.name=="light"))
				{
					GameObject.Find("light").GetComponent<SpriteRenderer> ().enabled = true;
					GameObject.Find("light2").GetComponent<SpriteRenderer> ().enabled = true;
					butCarBack.brokLight = 3;
					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text38"), SendMessageOptions.DontRequireReceiver);
				}

				// This plays on every crowbar tap on a light, including taps that change nothing.
				GameObject.Find("brokenLight").GetComponent<AudioSource>().Play();
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}	

		if(this.gameObject.name=="trunk")
		{	
			if (inventory.invObjName == string.Empty||inventory.invObjName == null)
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text39"), SendMessageOptions.DontRequireReceiver);
				
				// The chain raises progress only to the next threshold: 5→11, 20→37, 45→61 (with
				// the scare). At 61 or above nothing changes, but the line, the trunk sound and
				// colOn still happen.
				if (MainScript.GamePorgress < 11)
				{
					MainScript.GamePorgress=11;
				}
				else if (MainScript.GamePorgress < 37)
				{
					MainScript.GamePorgress=37;
				}
				else if (MainScript.GamePorgress < 61)
				{
					GameObject.Find("face").GetComponent<Animation>().Play("hideFace");
					GameObject.Find("scare").GetComponent<AudioSource>().Play();
					MainScript.GamePorgress=61;
					// This is sent after the earlier line, so on this pass it replaces that text.
					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text40"), SendMessageOptions.DontRequireReceiver);
				}
				GameObject.Find("openTrunk").GetComponent<AudioSource>().Play();
				GameObject.Find("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}	

		if(this.gameObject.name=="crowbar")
		{	
			if (inventory.invObjName == string.Empty||inventory.invObjName == null)
			{
				// sortingOrder 30 marks the crowbar as already shown in close-up. The first tap
				// sets it, and the second tap takes the item.
				if(GetComponent<SpriteRenderer>().sortingOrder!=30)
				{
					// The collider is disabled below, and wait1 enables it again one second later,
					// so a second tap is only accepted after that delay.
					StartCoroutine("wait1");
					// There is no branch for 62 here. That pass only moves forward on pick-up
					// (62→63).
					if (MainScript.GamePorgress == 12)
					{
						MainScript.GamePorgress=13;
					}
					else if (MainScript.GamePorgress == 38)
					{
						MainScript.GamePorgress=39;
					}
					GetComponent<BoxCollider2D>().enabled = false;
					GameObject.Find("crowbar").GetComponent<Animation>().Play();
					GetComponent<SpriteRenderer>().sortingOrder=30;
					GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					if (MainScript.GamePorgress == 13)
					{
						Analytics.CustomEvent("act2TakeCrowbar");
						MainScript.GamePorgress=14;
					}
					else if (MainScript.GamePorgress == 39)
					{
						Analytics.CustomEvent("act6TakeCrowbar");
						MainScript.GamePorgress=40;
					}
					else if (MainScript.GamePorgress == 62)
					{
						Analytics.CustomEvent("act8TakeCrowbar");
						MainScript.GamePorgress=63;
					}
					// The new entry gets the list size plus one as its first argument, for example
					// 3 when two items are already held. Its name is then read back from the last
					// entry for the inventory UI.
					inventory.invList.Add(new invBase(inventory.invList.Count+1,"ic_crowbar"));
					GameObject.FindWithTag("inv").BroadcastMessage("AddItem",inventory.invList[inventory.invList.Count-1].invObjName, SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text41"), SendMessageOptions.DontRequireReceiver);
					GameObject.Find("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
					Destroy (this.gameObject);
				}
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}	
	}

	/// <summary>
	/// Started by name from the crowbar close-up. Like any coroutine, it stops if this object is
	/// destroyed first.
	/// </summary>
	IEnumerator wait1()
	{
		yield return new WaitForSeconds (1);
		GetComponent<BoxCollider2D>().enabled = true;
	}
}
