/*
 * Runs a short voiced cutscene on a ladder and then moves to the kitchen. Start fades the scene in
 * and starts startRec, which waits 4 seconds and then plays the recorder and the first dean line,
 * shows its subtitle and offers a skip button. ScaneText takes a step number. Steps 1 and 2 play
 * the next two lines and show the skip button again, and step 3 closes the cutscene and loads
 * Kitchen(25). Each voice clip is picked by checking whether the localized "continue" text is the
 * Russian wording, with the _eng clip used for any other language.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class DetLadder : MonoBehaviour
{

    void Start()
    {
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
        // Started by string name, so the text must match the method name exactly; a mismatch shows
        // up only at runtime.
        StartCoroutine("startRec");
        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }
    
    IEnumerator startRec() {
        // The fade-in plays on its own for 4 seconds before any sound or text appears.
        yield return new WaitForSeconds(4);
        GameObject.Find("recorder").GetComponent<AudioSource>().Play();
        
        // A localized value is compared instead of a language setting: Russian wording picks
        // dean7, and anything else picks dean_eng7.
        if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить") {
            GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act4/DetLadder/Sounds/dean7");
        }
        else {
            GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act4/DetLadder/Sounds/dean_eng7");
        }
    
        // Plays whichever clip was assigned just above, so the clip choice must happen before this
        // call.
        GameObject.Find("dean").GetComponent<AudioSource>().Play();
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text1"), SendMessageOptions.DontRequireReceiver);
        GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Step 1 pairs dean8 with text2, step 2 pairs dean9 with text3, and step 3 ends the scene; any
    /// other value does nothing and the coroutine finishes at once.
    /// </summary>
    IEnumerator ScaneText(int SkipText)
    {
        if (SkipText == 1)
        {
            if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить") {
                GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act4/DetLadder/Sounds/dean8");
            }
            else {
                GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act4/DetLadder/Sounds/dean_eng8");
            }
            
            GameObject.Find("dean").GetComponent<AudioSource>().Play();
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text2"), SendMessageOptions.DontRequireReceiver);
            GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
        }
        
        if (SkipText == 2)
        {
            if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить") {
                GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act4/DetLadder/Sounds/dean9");
            }
            else {
                GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act4/DetLadder/Sounds/dean_eng9");
            }
            
            GameObject.Find("dean").GetComponent<AudioSource>().Play();
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text3"), SendMessageOptions.DontRequireReceiver);
            GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
        }
        
        // The timing is 2 seconds after the slow fade-out starts for the door sound, then 2 more
        // seconds before the scene load, so 4 seconds in all. The voice is stopped so a line still
        // playing does not carry on over the fade.
        if (SkipText == 3) {
            GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
            GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOutSlow");
            GameObject.Find("dean").GetComponent<AudioSource>().Stop();
            yield return new WaitForSeconds(2);
            GameObject.Find("openRoom").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(2);
            SceneManager.LoadScene("Kitchen(25)");
        }
    }
}
