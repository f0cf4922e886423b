/*
 * Handles clicks on bedroom objects, choosing its behaviour from the name of the GameObject it is
 * attached to. Every branch first checks the static inventory item. If one is held, it sends
 * bedItem to the control panel instead of acting. Empty-handed clicks advance bedroom.clothing:
 * door opens the wardrobe and sets 2, cloth2 is taken and sets 3, and cloth at stage 3 sets 4 and
 * runs ScaneIn, a fade-out, fade-in sequence. The mask click sends scareText to the Script object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class bedroomTouch : MonoBehaviour
{
    void OnMouseDown()
    {
        
        // The comparison uses the GameObject name, so renaming a scene object silently disables
        // its branch. Names not listed here do nothing.
        if (name == "bed") {
            // Both null and empty count as nothing held.
            if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text37"), SendMessageOptions.DontRequireReceiver);
            }
            else {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        
        else if (name == "door") {
            if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
                // Door and mask colliders are turned off so the wardrobe cannot be opened twice,
                // and cloth2 becomes clickable only from this point.
                bedroom.clothing = 2;
                this.GetComponent<BoxCollider2D>().enabled = false;
                GameObject.Find("mask").GetComponent<BoxCollider2D>().enabled = false;
                GameObject.Find("cloth2").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("shkaf").GetComponent<Animation>().Play("openShkaf");
                GameObject.Find("scare").GetComponent<AudioSource>().Play();
                GameObject.Find("slide").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text38"), SendMessageOptions.DontRequireReceiver);
            }
            else {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        } 
        
        else if (name == "door2") {
             if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text39"), SendMessageOptions.DontRequireReceiver);
             }
             else {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
             }
        }
        
        else if (name == "mask") {
           if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
                // Reaches any component on Script or its children that has a scareText method;
                // bedroom defines one that shows text35.
                GameObject.Find("Script").BroadcastMessage("scareText", SendMessageOptions.DontRequireReceiver);
           }
           else {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
           }
        }
        
        else if (name == "cloth") {
            if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
                // Changing works only at stage 3, after cloth2 is taken. At stage 2 or 4 the click
                // just shows text40.
                if(bedroom.clothing == 3) {
                    // Set to 4 before the fade, so the kitchen later enables its open window.
                    bedroom.clothing = 4;
                    GameObject.Find("clothing").GetComponent<AudioSource>().Play();
                    GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut");
                    // Runs on this object, which stays alive. cloth2, by contrast, destroys
                    // itself.
                    StartCoroutine("ScaneIn");
                    // Controls stay hidden while the screen is dark; ScaneIn shows them again
                    // after 7 seconds.
                    GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
                }
                else {
                  GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text40"), SendMessageOptions.DontRequireReceiver);
                }
            }
            else {
              GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        
        else if (name == "cloth2") {
            if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
                // After cloth2 is destroyed, a later bedroom.Start sees stage 3 or higher and
                // removes cloth2 again, keeping the pickup single.
                bedroom.clothing = 3;
                GameObject.Find("cloth").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("itemGet").GetComponent<AudioSource>().Play();
                Destroy(this.gameObject);
            }
            else {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        
    }
    
    /// <summary>
    /// Logs the analytics event at once, then waits 7 seconds dark before fading in, restoring
    /// controls, sending Showbut with 3 and showing text41. Three seconds later it plays the window
    /// sound and shows text42.
    /// </summary>
    IEnumerator ScaneIn()
    {
        Analytics.CustomEvent("act4ChangeClothes");
        yield return new WaitForSeconds(7);
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
        GameObject.Find("ContrlPanel").BroadcastMessage("ShowControls", SendMessageOptions.DontRequireReceiver);
        GameObject.Find("ContrlPanel").BroadcastMessage("Showbut", 3, SendMessageOptions.DontRequireReceiver);
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text41"), SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(3);
        GameObject.Find("window").GetComponent<AudioSource>().Play();
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text42"), SendMessageOptions.DontRequireReceiver);
    }
}
