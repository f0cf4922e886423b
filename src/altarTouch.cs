/*
 * Handles clicks on the altar's objects, branching on the clicked object's name. With an empty
 * hand each figure shows its own description, and holding any item gives the generic bedItem
 * response. The cross takes two clicks. The first zooms in and locks the rest of the scene. The
 * second adds the cross to the inventory, sets crossTake to 3, restores the scene and destroys the
 * cross object.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class altarTouch : MonoBehaviour {

	void OnMouseDown ()
	{
		// View particular items

		if (gameObject.name == "jesus")
		{
			// An empty hand means an empty or null selected name; any selected item goes to
			// bedItem instead.
			if (inventory.invObjName == "" || inventory.invObjName == null)
			{
				// At stage 2 the panel is disabled before the text changes, as Altar.showBut also
				// does on entry.
				if (Altar.crossTake == 2)
				{
					GameObject.Find ("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
				}
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text39"), SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}

		else if (gameObject.name == "hands")
		{
			if (inventory.invObjName == "" || inventory.invObjName == null)
			{
				if (Altar.crossTake == 2)
				{
					GameObject.Find ("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
				}
				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text40"), SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}

		else if (gameObject.name == "angel1" || gameObject.name == "angel2")
		{
			if (inventory.invObjName == "" || inventory.invObjName == null)
			{
				if (Altar.crossTake == 2)
				{
					GameObject.Find ("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
				}

				GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text41"), SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}

		// take cross

		else if (gameObject.name == "cruss")
		{
			if (inventory.invObjName == "" || inventory.invObjName == null)
			{
				// Sorting order 30 marks the zoomed state: the first click sets it, so the second
				// click falls through to taking the cross.
				if (GetComponent<SpriteRenderer> ().sortingOrder != 30)
				{
					// show the cross close up

					GameObject.Find ("fon").GetComponent<Animation> ().Play ("showCruss");
					GetComponent<SpriteRenderer> ().sortingOrder = 30;
					GameObject.FindWithTag ("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
					// The other objects' colliders are switched off while zoomed, so only the
					// cross can take the next click.
					GameObject.Find ("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					// take the cross
					Altar.crossTake = 3;

					Analytics.CustomEvent ("act6TakeCrus");

					// The new entry's id is the list count plus one, e.g. 3 when two items are
					// already held; AddItem then gets the name of the last entry, which is the one
					// just added.
					inventory.invList.Add (new invBase (inventory.invList.Count + 1, "ic_cru"));
					GameObject.FindWithTag ("inv").BroadcastMessage ("AddItem", inventory.invList [inventory.invList.Count - 1].invObjName, SendMessageOptions.DontRequireReceiver);


					GameObject.Find ("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text42"), SendMessageOptions.DontRequireReceiver);
					// Undoes the panel Disable applied at stage 2, along with the blur and
					// collider lock from the first click.
					GameObject.Find ("ContrlPanel").BroadcastMessage("stopDisable", SendMessageOptions.DontRequireReceiver);

					// Destroying the cross leaves nothing for showBut to show again at stage 3.
					Destroy (gameObject);
				}
			}
			else
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
