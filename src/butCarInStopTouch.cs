/*
 * Handles taps on the car's parts in the stopped-car scene. The key only works once the inventory
 * holds ic_diary. It then sets progress to 18, plays its animation, disables the three colliders,
 * and hides the inventory and the controls. keyRotate broadcasts startEngine to the Script object,
 * which runs the minigame in butCarInStop.
 */
using UnityEngine;
using UnityEngine.UI;

public class butCarInStopTouch : MonoBehaviour {

	bool game=false;

	void OnMouseDown()
	{
		print (this.gameObject.name);
		if(this.gameObject.name=="carBroken")
		{
			if (inventory.invObjName == string.Empty||inventory.invObjName == null)
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text8"), SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}

		if(this.gameObject.name=="weel")
		{
			if (inventory.invObjName == string.Empty||inventory.invObjName == null)
			{
				GetComponent<AudioSource>().Play();
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}

		if(this.gameObject.name=="key")
		{
			if (inventory.invObjName == string.Empty||inventory.invObjName == null)
			{
				// game is a field and is never reset here, so once it is set to true it stays true
				// for this object.
				inventory.invList.ForEach(delegate(invBase item){
					if(item.invObjName=="ic_diary")
					{
						game=true;
					}
				});
				if(game==true)
				{
					MainScript.GamePorgress=18;
					GetComponent<Animation>().Play();
					GameObject.Find("carBroken").GetComponent<BoxCollider2D>().enabled = false;
					GameObject.Find("weel").GetComponent<BoxCollider2D>().enabled = false;
					// Disabling all three colliders stops further taps on the car while the key
					// animation plays.
					GetComponent<BoxCollider2D>().enabled = false;
					GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text9"), SendMessageOptions.DontRequireReceiver);
				}
			}
			else
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void keyRotate()
	{
		GameObject.Find("Script").BroadcastMessage ("startEngine", SendMessageOptions.DontRequireReceiver);
	}

	void showHand()
	{
		GameObject.Find("rightHand").GetComponent<Animation>().Play();
	}

}
