/*
 * Plays the closing recorder scene and picks one of two endings from RoadFinal.podmoga and
 * Road.wantSleep, both static values. startRec fades in and raises the recorder after 5 s. After 2
 * more seconds it logs an analytics event for the chosen ending and plays that ending's first
 * voiced line and subtitle. ScaneText steps through the rest of that ending, then runs endScane,
 * which hides the UI, fades out and loads Titles. Clips come from the same Resources folder as
 * RoadFinal, with the Russian or _eng variant picked by the localized continue text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class TheEnd : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Same start as RoadFinal: a fade-in, the timed coroutine started by name, and a Check
        // broadcast under the FonSound-tagged object.
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
        StartCoroutine("startRec");
        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }

    IEnumerator startRec()
    {
        yield return new WaitForSeconds(5f);
        GameObject.Find("leftHand").GetComponent<Animation>().Play("showRecorder");
        yield return new WaitForSeconds(2f);
        GameObject.Find("recorder").GetComponent<AudioSource>().Play();
        // If either flag equals 1, the first ending runs: event act8FinalDemienDie, clip 27 and
        // detective4_text9. Only when neither flag is 1 does the second ending run:
        // act8FinalDemienAlive, clip 28 and detective4_text10. ScaneText tests the same condition
        // again, so both values must stay unchanged during the scene or the steps will come from
        // the other ending.
        if ((RoadFinal.podmoga == 1)||(Road.wantSleep == 1))
        {
            // The analytics event is sent before any audio. It therefore records which ending
            // started, whether or not its later steps are reached.
            Analytics.CustomEvent("act8FinalDemienDie");
            if(LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
            {
                GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean27");
            }
            else
            {
                GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean_eng27");
            }
            GameObject.Find("dean").GetComponent<AudioSource>().Play();
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text9"), SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            Analytics.CustomEvent("act8FinalDemienAlive");
            if(LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
            {
                GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean28");
            }
            else
            {
                GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean_eng28");
            }
            GameObject.Find("dean").GetComponent<AudioSource>().Play();
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text10"), SendMessageOptions.DontRequireReceiver);
        }
        GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// The two endings differ in length. The first has steps 1–2 (clips 29–30) and ends on step 3,
    /// where step 4 matches nothing. The second has steps 1–3 (clips 31–33) and ends on step 4.
    /// Example: in the second ending, SkipText = 3 plays dean33 with detective4_text15 and shows
    /// the skip button again.
    /// </summary>
    void ScaneText(int SkipText)
    {
        if ((RoadFinal.podmoga == 1)||(Road.wantSleep == 1))
        {
            if (SkipText == 1)
            {
                if(LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean29");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean_eng29");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text11"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }
            if (SkipText == 2)
            {
                if(LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean30");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean_eng30");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text12"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }
            // Ending step of the first branch; no subtitle or skip button follows.
            if (SkipText == 3)
            {
                StartCoroutine("endScane");
            }

        }
        else
        {
            if (SkipText == 1)
            {
                if(LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean31");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean_eng31");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text13"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }
            if (SkipText == 2)
            {
                if(LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean32");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean_eng32");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text14"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }
            if (SkipText == 3)
            {
                if(LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean33");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean_eng33");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text15"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }
            // Ending step of the second branch, one step later than the first because it has an
            // extra line.
            if (SkipText == 4)
            {
                StartCoroutine("endScane");
            }
        }
    }

    /// <summary>
    /// The exit takes 4 seconds. The recorder hides and the controls are hidden at once, the Black
    /// fade-out starts after 2 s, and Titles loads 2 s later, with no car sound in between.
    /// </summary>
    IEnumerator endScane()
    {
        GameObject.Find("leftHand").GetComponent<Animation>().Play("hideRecorder");
        GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(2f);
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut");
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("Titles");
    }
}
