/*
 * Prepares the lift landing on load: fades in, picks a status text from MainScript.GamePorgress,
 * removes or keeps the oil pickup, and sends three navigation buttons to the control panel, each
 * as a two-element array of localized label and target string. lift1Touch broadcasts colOff and
 * colOn to the Script object to lock and free the door and call button during the oil close-up.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class Lift1 : MonoBehaviour
{
    /// <summary>
    /// Set to 1 by lift1Touch when the player takes the oil.
    /// </summary>
    public static int oil;
    void Start()
    {
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
        object[] but1 = new object[2];
        object[] but2 = new object[2];
        object[] but4 = new object[2];
        // The equality test comes first because 34 also lies inside the 22 to 66 range, so at
        // exactly 34 the player sees text1, not text2.
        if (MainScript.GamePorgress == 34)
        {
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut1_text1"), SendMessageOptions.DontRequireReceiver);
        }
        else if (MainScript.GamePorgress>21 && MainScript.GamePorgress < 67)
        {
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut1_text2"), SendMessageOptions.DontRequireReceiver);
        }
        else if (MainScript.GamePorgress > 66)
        {
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut1_text3"), SendMessageOptions.DontRequireReceiver);
        }
        else
        { 
            // Progress 21 or lower means the lift is still jammed; lift1Touch stops this jam sound
            // when the oil is taken.
            GameObject.Find("liftJam").GetComponent<AudioSource>().Play();
            GameObject.Find("fon").GetComponent<Animation>().Play("brokenLift");
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut1_text4"), SendMessageOptions.DontRequireReceiver);
        }
        // From progress 22, which lift1Touch sets on pickup, the oil is already in the inventory,
        // so the scene object is removed. Before that the panel gets Disable, which lift1Touch
        // lifts with stopDisable.
        if (MainScript.GamePorgress > 21)
        {
            Destroy(GameObject.Find("oil"));
        }
        else
        {
            GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
        }
        but1[0] = LocalizationManager.instance.GetLocalizedValue("hall1_but3");
        but2[0] = LocalizationManager.instance.GetLocalizedValue("ladderOut2_but4");
        but4[0] = LocalizationManager.instance.GetLocalizedValue("hall1_but1");
        but1[1] = "Exit(22)";
        but2[1] = "Hall1(18)";
        but4[1] = "Reception(19)";
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut1", but1, SendMessageOptions.DontRequireReceiver);
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut2", but2, SendMessageOptions.DontRequireReceiver);
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut4", but4, SendMessageOptions.DontRequireReceiver);
        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }

    void colOn()
    {
        GameObject.Find("openDoor").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("liftBut").GetComponent<BoxCollider2D>().enabled = true;
    }
    void colOff()
    {
        GameObject.Find("openDoor").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("liftBut").GetComponent<BoxCollider2D>().enabled = false;
    }
}
