/*
 * Handles clicks on the counter scene's hotspots, chosen by GameObject name. With no inventory
 * item selected, the chair and posters print a description and the list toggles an overlay. With
 * an item selected, each of these hotspots sends bedItem to the panel instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class stoikaOutTouch : MonoBehaviour {

	void OnMouseDown ( ) 
		{
		if(name=="stul")
		{
			// An item counts as selected when invObjName is neither empty nor null.
			if(inventory.invObjName==string.Empty||inventory.invObjName==null)
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaOut_text2"),SendMessageOptions.DontRequireReceiver);
			}
			else{GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);}

		}
		else if(name=="plakat1"|| name=="plakat2")
		{
			if(inventory.invObjName==string.Empty||inventory.invObjName==null)
			{
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaOut_text3"),SendMessageOptions.DontRequireReceiver);
			}
			else{GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);}
		}
		else if(name=="ShowList")
		{
			if(inventory.invObjName==string.Empty||inventory.invObjName==null)
			{
				// sortingOrder doubles as the open flag: 30 while the list is shown in front and 3
				// once it is put back, so any order other than 30 is treated as closed.
				if(GetComponent<SpriteRenderer>().sortingOrder!=30)
				{
					GetComponent<Animation>().Play("showList");
					GetComponent<SpriteRenderer>().sortingOrder=30;
					GameObject.Find("TextList").GetComponent<Text>().text=LocalizationManager.instance.GetLocalizedValue("stoikaOut_text4");
					GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver );
					GameObject.Find("ContrlPanel").BroadcastMessage("blurAll",SendMessageOptions.DontRequireReceiver);
					// Paired with the call in the closing branch; together they switch the chair,
					// poster and lamp colliders off while the list is open and back on after it
					// closes.
					GameObject.Find("Script").GetComponent<StoikaOut2>().colSwitch();
					GameObject.Find("paperFlip").GetComponent<AudioSource>().Play();
				}
				else
				{
					GetComponent<Animation>().Play("hideList");
					GetComponent<SpriteRenderer>().sortingOrder=3;
					// Closing ends the blur that blurAll started and replaces the text with a
					// follow-up line.
					GameObject.Find("ContrlPanel").BroadcastMessage("blurOff",SendMessageOptions.DontRequireReceiver);
					GameObject.Find("Script").GetComponent<StoikaOut2>().colSwitch();
					GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("stoikaOut_text5"),SendMessageOptions.DontRequireReceiver);
					GameObject.Find("paperFlip").GetComponent<AudioSource>().Play();
				}
			}
			else{GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);}
		}
	}

}
