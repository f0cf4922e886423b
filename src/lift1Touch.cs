/*
 * Handles taps on the oil object in two steps. The first tap zooms it and locks the rest of the
 * scene. The second tap takes it into the inventory and frees the lift. sortingOrder 30 marks the
 * zoomed state between the two taps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class lift1Touch : MonoBehaviour {

    void OnMouseDown()
    {
        if (gameObject.name == "oil")
        {
            if (GetComponent<SpriteRenderer>().sortingOrder != 30)
            {
                StartCoroutine("wait1");
                GetComponent<Animation>().Play("showOil");
                GetComponent<SpriteRenderer>().sortingOrder = 30;
                GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                Lift1.oil = 1;
                // Progress 22 makes Lift1.Start destroy the oil object and pick text2 on later
                // visits.
                MainScript.GamePorgress = 22;
                //Metrics
                Analytics.CustomEvent("act3TakeOil");
                //Metrics-end
                GameObject.Find("liftClose").GetComponent<AudioSource>().Play();
                GameObject.Find("liftJam").GetComponent<AudioSource>().Stop();
                // The new entry's id is Count+1. The inv object then receives its name by reading
                // the last list element right after the add.
                inventory.invList.Add(new invBase(inventory.invList.Count+1, "ic_oil"));
                GameObject.FindWithTag("inv").BroadcastMessage("AddItem", inventory.invList[inventory.invList.Count-1].invObjName, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
                // open arms closeLift on fon, so a later check call plays the closeLift animation.
                GameObject.Find("fon").BroadcastMessage("open", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut1_text5"), SendMessageOptions.DontRequireReceiver);
                // This matches the Disable that Lift1.Start sent while progress was 21 or lower.
                GameObject.Find("ContrlPanel").BroadcastMessage("stopDisable", SendMessageOptions.DontRequireReceiver);
                Destroy(gameObject);
            }
        }
    }

    IEnumerator wait1()
    {
        yield return new WaitForSeconds(1f);
        GetComponent<BoxCollider2D>().enabled = true;
    }
}
