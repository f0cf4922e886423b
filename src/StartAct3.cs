/*
 * Starts the act-three stairwell scene. On first arrival at progress 19 it advances progress to 20
 * and plays a wake-up sequence with delayed buttons. Otherwise it fades in with a
 * progress-dependent text and shows the buttons at once. showBut sends the same three navigation
 * buttons on both paths.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartAct3 : MonoBehaviour
{
    void Start()
    {
        if (MainScript.GamePorgress == 19)
        {
            // Advancing to 20 before anything else makes later visits take the else path, so the
            // wake-up plays only once.
            MainScript.GamePorgress = 20;
            GameObject.Find("Black").GetComponent<Animation>().Play("WakeUp");
            // The coroutine is started by name, so startText must keep this name. It waits 5
            // seconds, then shows the buttons and text8.
            StartCoroutine("startText");
        }
        else 
        {
            GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");

            if (MainScript.GamePorgress < 67)
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("ladder1_text6"), SendMessageOptions.DontRequireReceiver);
            }
            else 
            { 
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("ladder1_text7"), SendMessageOptions.DontRequireReceiver);
            }
            showBut();
        }
        // This runs on both paths right away, even while the wake-up coroutine is still waiting.
        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }

    void showBut()
    {
        object[] but1 = new object[2];
        object[] but4 = new object[2];
        object[] but5 = new object[2];
        but1[0] = LocalizationManager.instance.GetLocalizedValue("ladder1_but1");
        but4[0] = LocalizationManager.instance.GetLocalizedValue("ladder1_but2");
        but5[0] = LocalizationManager.instance.GetLocalizedValue("ladderOut2_but4");
        but1[1] = "Podval(17)";
        but4[1] = "LadderIn2(9)";
        but5[1] = "Hall1(18)";
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut1", but1, SendMessageOptions.DontRequireReceiver);
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut4", but4, SendMessageOptions.DontRequireReceiver);
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut5", but5, SendMessageOptions.DontRequireReceiver);
    }

    IEnumerator startText()
    {
        yield return new WaitForSeconds(5f);
        showBut();
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("ladder1_text8"), SendMessageOptions.DontRequireReceiver);
    }
}
