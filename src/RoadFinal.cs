/*
 * Plays a scripted recorder scene. After a fade-in and a timed lead-in it plays one of two voiced
 * lines, chosen by the static podmoga flag, and sends a matching localized subtitle to the control
 * panel. ScaneText then moves that branch's dialogue forward one step at a time, and step 4 hands
 * off to endScane, which hides the UI, fades out and loads the next scene. Each clip has a Russian
 * and an _eng variant. Objects are looked up by name or tag on every use, so Black, leftHand,
 * recorder, dean, ContrlPanel, carStop and a FonSound-tagged object must exist in the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RoadFinal : MonoBehaviour
{
    /// <summary>
    /// Static, so it keeps its value across scene loads for the rest of the session, and TheEnd
    /// reads it too. Only the value 1 selects the first branch; any other value, including the
    /// default 0, selects the second. Nothing in this class assigns it.
    /// </summary>
    public static int podmoga;

    // Use this for initialization
    void Start()
    {
        // Starts the fade-in, then the timed opening coroutine, started by its string name. The
        // Check broadcast needs no receiver, but FindWithTag must find a FonSound-tagged object.
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
        StartCoroutine("startRec");
        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// The lead-in lasts 7 seconds: 5 s before the recorder animation, then 2 s more before the
    /// recorder sound and the first voiced line. showButSkip is broadcast last, after the clip and
    /// subtitle are set.
    /// </summary>
    IEnumerator startRec()
    {
        yield return new WaitForSeconds(5f);
        GameObject.Find("leftHand").GetComponent<Animation>().Play("showRecorder");
        yield return new WaitForSeconds(2f);
        GameObject.Find("recorder").GetComponent<AudioSource>().Play();
        // Worked case: podmoga = 1 plays clip 19 with detective4_text1; any other value plays clip
        // 20 with detective4_text2.
        if (podmoga == 1)
        {
            // Picks the language by comparing the localized value of the key continue with its
            // Russian text. A match loads the Russian clip from Resources; otherwise the _eng
            // counterpart loads. The same test runs before every clip in this file.
            if(LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
            {
                GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean19");
            }
            else
            {
                GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean_eng19");
            }
            GameObject.Find("dean").GetComponent<AudioSource>().Play();
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text1"), SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            if(LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
            {
                GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean20");
            }
            else
            {
                GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean_eng20");
            }
            GameObject.Find("dean").GetComponent<AudioSource>().Play();
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text2"), SendMessageOptions.DontRequireReceiver);
        }
        GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Moves the dialogue forward by step number. It is not called inside this class, but Unity's
    /// SendMessage or BroadcastMessage can reach it by name. Steps 1–3 set the next clip, subtitle
    /// and skip button for the current podmoga branch, step 4 starts endScane, and any other number
    /// changes nothing. Example: podmoga = 1 with SkipText = 2 plays dean22 with detective4_text4,
    /// while podmoga = 0 with SkipText = 2 plays dean25 with detective4_text7.
    /// </summary>
    void ScaneText(int SkipText)
    {
        if (podmoga == 1)
        {
            if (SkipText == 1)
            {
                if(LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean21");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean_eng21");
                }
                // Play starts the newly assigned clip from its beginning, replacing whatever this
                // source was playing.
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text3"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }
            if (SkipText == 2)
            {
                if(LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean22");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean_eng22");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text4"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }
            if (SkipText == 3)
            {
                if(LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean23");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean_eng23");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text5"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }
            if (SkipText == 4)
            {
                // Step 4 shows no new subtitle or skip button; this branch ends only through
                // endScane.
                StartCoroutine("endScane");
            }

        }
        else
        {
            // Mirrors the first branch with clips 24–26 and subtitles detective4_text6 to
            // detective4_text8.
            if (SkipText == 1)
            {
                if(LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean24");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean_eng24");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text6"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }
            if (SkipText == 2)
            {
                if(LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean25");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean_eng25");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text7"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }
            if (SkipText == 3)
            {
                if(LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean26");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act8/RoadFinal/Sounds/dean_eng26");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective4_text8"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }
            if (SkipText == 4)
            {
                StartCoroutine("endScane");
            }
        }
    }

    /// <summary>
    /// The exit takes 4 seconds. The recorder hide animation and the HideControls broadcast start
    /// together. Two seconds later the Black fade-out plays, one second after that the carStop
    /// sound starts, and one more second later HospitalOut(50) loads by name, so that scene must be
    /// in the build.
    /// </summary>
    IEnumerator endScane()
    {
        GameObject.Find("leftHand").GetComponent<Animation>().Play("hideRecorder");
        GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(2f);
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut");
        yield return new WaitForSeconds(1f);
        GameObject.Find("carStop").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("HospitalOut(50)");
    }
}
