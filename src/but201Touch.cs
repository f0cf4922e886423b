/*
 * Handles clicks on room objects, branching on the clicked object's name: chair, plakat, dver or
 * screpka. Any other name does nothing. Each branch reads the selected item from
 * inventory.invObjName. With no item selected it shows a localized description; with an item that
 * does not fit it broadcasts bedItem. Using ic_pin on the door starts a mini-game from the two
 * prefabs, and clicking screpka adds ic_pin to the inventory and removes the clicked object.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class but201Touch : MonoBehaviour {

	/// <summary>
	/// These prefabs are created when ic_pin is used on the door; ButPref is parented under the
	/// Canvas object.
	/// </summary>
	public GameObject GamePref, ButPref;

	void OnMouseDown ()
	{
		if (this.gameObject.name == "chair") {			
			// An empty string and null both count as no item selected.
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("201_text4")); 	
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem"); 
			}
		} else if (this.gameObject.name == "plakat") {            
            // The poster reacts only when the active scene's build index is not 3, or when
            // inventory.invShow is 0; otherwise the click is ignored.
            if (SceneManager.GetActiveScene().buildIndex != 3 || inventory.invShow == 0)
            {
                if (inventory.invObjName == string.Empty || inventory.invObjName == null)
                {
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue ("201_text5"));
                }
                else 
                {
				    GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem"); 
			    }
            }
		} else if (this.gameObject.name == "dver") {			
			if (inventory.invObjName == "ic_pin") {		
                // Событие для Аналитика - начало мини-игры в 201 комнате
                Analytics.CustomEvent("act1StartMiniGame");

                Instantiate (GamePref);
				Instantiate (ButPref,GameObject.Find ("Canvas").transform);
				GameObject.Find ("Script").GetComponent<but201> ().colOff ();			
				GameObject.FindWithTag ("inv").BroadcastMessage ("hide");
				GameObject.Find ("ContrlPanel").BroadcastMessage ("blurAll");
			} else if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// At GamePorgress 0 the locked-door sound plays with 201_text6; any other value
				// shows 201_text7 with no sound.
				if (MainScript.GamePorgress == 0)  {
					GameObject.Find ("closeDoor").GetComponent<AudioSource> ().Play ();					
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("201_text6")); 	
				} else {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("201_text7")); 	
				}
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem"); 
			}
		} else if (this.gameObject.name == "screpka") {			
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
                // Событие для Аналитика - взял пин
                Analytics.CustomEvent("act1TakePin");

                but201.screpka = 1;
				// The new item's number is the list count plus one, so with two items it gets 3.
				// AddItem then reads the name back from the last entry, which is the item just
				// added.
				inventory.invList.Add(new invBase(inventory.invList.Count + 1, "ic_pin"));
				GameObject.FindWithTag ("inv").BroadcastMessage ("AddItem", inventory.invList[inventory.invList.Count-1].invObjName);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("201_text8")); 
				// Destroying the object means the pin can be picked up only once per scene load;
				// but201.screpka is set to 1 first.
				Destroy (this.gameObject);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem"); 
			}
		}
	}

}
