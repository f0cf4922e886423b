/*
 * Builds the bedroom scene from the static clothing stage, which bedroomTouch advances and kitchen
 * reads. Stage 0 shows the opening text and a button. Stage 1 shows the scare text, makes the
 * room's objects clickable and removes the Light object. Stage 2 or higher rebuilds the room with
 * the wardrobe already opened. Every path ends with a button that returns to Kitchen(25) and a
 * Check message to the background sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class bedroom : MonoBehaviour
{
    /// <summary>
    /// Static, so it keeps its value across scene loads. Values used here and in bedroomTouch run
    /// from 0 to 4: 2 means the wardrobe is opened, 3 means cloth2 is taken, and 4 means the
    /// clothes are changed.
    /// </summary>
    public static int clothing;
    
    void Start()
    {
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
        
        if (clothing == 0) {
            // The button label goes with an empty second entry, passed to showBut4 as it is.
            object[] param = { LocalizationManager.instance.GetLocalizedValue("detective2_but5"), string.Empty };
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text33"), SendMessageOptions.DontRequireReceiver);
            GameObject.Find("ContrlPanel").BroadcastMessage("showBut4", param, SendMessageOptions.DontRequireReceiver);
        }

        else if (clothing == 1)
        {
            scareText();
            colOn();
            Destroy(GameObject.Find("Light").transform.gameObject);
        }
        
        else
        {
           GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text34"), SendMessageOptions.DontRequireReceiver);
           Destroy(GameObject.Find("Light").transform.gameObject);
           Destroy(GameObject.Find("blur"));
           Destroy(GameObject.Find("mask"));
           Destroy(GameObject.Find("door"));
           
            // At stage 3 or 4, cloth2 was already picked up, so it is removed and cloth becomes
            // the clickable item. At exactly stage 2, cloth2 still has to be taken.
            if(clothing > 2) {
                Destroy(GameObject.Find("cloth2"));
                GameObject.Find("cloth").GetComponent<BoxCollider2D>().enabled = true;
            }
            else {
                GameObject.Find("cloth2").GetComponent<BoxCollider2D>().enabled = true;
            }
           
           GameObject.Find("bed").GetComponent<BoxCollider2D>().enabled = true;
           GameObject.Find("door2").GetComponent<BoxCollider2D>().enabled = true;
        }

        // Added on every branch, so the kitchen exit is always offered.
        object[] param2 = { LocalizationManager.instance.GetLocalizedValue("detective2_but6"), "Kitchen(25)" };
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut3", param2, SendMessageOptions.DontRequireReceiver);
        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }
    
    void scareText()
    {
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text35"), SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Shows text36, enables the same colliders as stage 1 through colOn, and plays the svet sound.
    /// </summary>
    void lightOn()
    {
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text36"), SendMessageOptions.DontRequireReceiver);
        colOn();
        GameObject.Find("svet").GetComponent<AudioSource>().Play();
    }
    
    /// <summary>
    /// Enables the four clickable objects; door must be live for the wardrobe to open, which moves
    /// the stage to 2.
    /// </summary>
    void colOn()
    {
       GameObject.Find("door").GetComponent<BoxCollider2D>().enabled = true;
       GameObject.Find("mask").GetComponent<BoxCollider2D>().enabled = true;
       GameObject.Find("bed").GetComponent<BoxCollider2D>().enabled = true;
       GameObject.Find("door2").GetComponent<BoxCollider2D>().enabled = true;
    }

}
