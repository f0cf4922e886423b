/*
 * Sets up the basement landing on load: removes lock sprites by lockPodval, picks a text, and
 * always offers a button back to LadderIn1(16). lockPodval 1 removes lock1 and 2 removes both.
 * Only at 2 does textOpenDoor run, which adds a button to BasementHall(41) with a text chosen by
 * GamePorgress.
 */
using UnityEngine;

public class Podval : MonoBehaviour
{
    public static int lockPodval;
    public static int knockPodval;


    void Start()
    {
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
        object[] tempStorage = new object[2];
        tempStorage[0] = LocalizationManager.instance.GetLocalizedValue("ladderOut2_but2");
        // Any other value, such as 0 or 3, removes no lock and is treated below as still locked.
        if (lockPodval == 1)
        {
            Destroy(GameObject.Find("lock1"));
        }
        else if (lockPodval == 2)
        {
            Destroy(GameObject.Find("lock1"));
            Destroy(GameObject.Find("lock2"));
        }
        if (lockPodval != 2)
        {
            // While the door counts as locked, knockPodval 0 gives text1 and any non-zero value
            // gives text2.
            if (knockPodval == 0)
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("ladder0_text1"), SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("ladder0_text2"), SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            textOpenDoor();
        }
        tempStorage[1] = "LadderIn1(16)";
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut4", tempStorage, SendMessageOptions.DontRequireReceiver);
        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }

    void textOpenDoor()
    {
        object[] tempStorage = new object[2];
        tempStorage[0] = LocalizationManager.instance.GetLocalizedValue("ladder0_but1");
        // Progress below 67 picks text3 and 67 and above picks text4. The BasementHall button is
        // shown either way.
        if (MainScript.GamePorgress < 67)
        {
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("ladder0_text3"), SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("ladder0_text4"), SendMessageOptions.DontRequireReceiver);
        }
        tempStorage[1] = "BasementHall(41)";
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut3", tempStorage, SendMessageOptions.DontRequireReceiver);
    }
}
