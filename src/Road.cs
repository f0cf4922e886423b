/*
 * Runs the night-drive recorder dialogue. On load the scene fades in, and a coroutine raises the
 * recorder and plays the first voiced line with its text. ScaneText then plays one numbered step
 * per call, pairing a dean clip with a localized text and showing the skip button again, until the
 * last step lowers the recorder and hands over to the magnitola object. The static wantSleep picks
 * one of two tracks: at 0 there are five steps ending in the StartDead fade, otherwise four steps
 * ending in endScane.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Road : MonoBehaviour
{
    /// <summary>
    /// Shared across scenes. A value of 0 selects the first track (clips 10 and 12 to 15); any
    /// other value selects the second (clips 11 and 16 to 18).
    /// </summary>
    public static int wantSleep;

    private void Start()
    {
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
        // The recorder sequence runs as a coroutine so its waits do not hold up the rest of Start,
        // which sends Check to FonSound right away.
        this.StartCoroutine("startRec");
        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }

    private IEnumerator startRec()
    {
        // Five seconds after the fade-in the hand lifts the recorder, and two more seconds pass
        // before the recorder sound and first voice line start, so the animation plays out first.
        yield return new WaitForSeconds(5f);
        GameObject.Find("leftHand").GetComponent<Animation>().Play("showRecorder");
        yield return new WaitForSeconds(2f);
        GameObject.Find("recorder").GetComponent<AudioSource>().Play();

        if (wantSleep == 0)
        {
            // The voice language follows the localized continue label. When it equals the Russian
            // text, the plain dean clip is loaded; otherwise the dean_eng clip comes from the same
            // Resources folder. Every clip choice in this class uses this test.
            if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
            {
                GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean10");
            }
            else
            {
                GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean_eng10");
            }
            GameObject.Find("dean").GetComponent<AudioSource>().Play();
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text1"), SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
            {
                GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean11");
            }
            else
            {
                GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean_eng11");
            }
            GameObject.Find("dean").GetComponent<AudioSource>().Play();
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text2"), SendMessageOptions.DontRequireReceiver);
        }

        // The skip button appears only after the opening waits have passed and the first line has
        // started.
        GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Plays dialogue step SkipText for the current track; numbers outside the handled range fail
    /// every test and do nothing. When wantSleep is 0, steps 1 to 4 play clips 12 to 15 with texts
    /// 3 to 6 and step 5 ends the track. For any other wantSleep, steps 1 to 3 play clips 16 to 18
    /// with texts 7 to 9 and step 4 ends it. Each speaking step shows the skip button again.
    /// </summary>
    private IEnumerator ScaneText(int SkipText)
    {
        if (wantSleep == 0)
        {
            // Every speaking step follows the same order: set the clip, play it, then change the
            // text, so the voice and subtitle start on the same frame.
            if (SkipText == 1)
            {
                if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean12");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean_eng12");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text3"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }
            if (SkipText == 2)
            {
                if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean13");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean_eng13");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text4"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }
            if (SkipText == 3)
            {
                if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean14");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean_eng14");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text5"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }
            if (SkipText == 4)
            {
                if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean15");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean_eng15");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text6"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }
            // Last step of the first track. The recorder is lowered, and after its two-second
            // animation the controls hide and magnitola starts the StartDead fade. The radio's
            // collider is enabled so its OnMouseDown can receive taps during the fade.
            if (SkipText == 5)
            {
                GameObject.Find("leftHand").GetComponent<Animation>().Play("hideRecorder");
                // This wait lets hideRecorder finish before the controls disappear.
                yield return new WaitForSeconds(2f);
                GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("magnitola").BroadcastMessage("StartDead", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("magnitola").GetComponent<BoxCollider2D>().enabled = true;
            }
        }
        else
        {
            // The second track, chosen by any nonzero wantSleep, has one fewer spoken step.
            if (SkipText == 1)
            {
                if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean16");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean_eng16");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text7"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }

            if (SkipText == 2)
            {
                if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean17");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean_eng17");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text8"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }

            if (SkipText == 3)
            {
                if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean18");
                }
                else
                {
                    GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/dean_eng18");
                }
                GameObject.Find("dean").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text9"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }

            // Last step of the second track. Unlike the first track, the dean voice is stopped at
            // once and magnitola runs endScane, which leaves the scene on its own timer instead of
            // starting the fade.
            if (SkipText == 4)
            {
                GameObject.Find("leftHand").GetComponent<Animation>().Play("hideRecorder");
                GameObject.Find("dean").GetComponent<AudioSource>().Stop();

                yield return new WaitForSeconds(2f);
                GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
                // endScane waits ten seconds, fades out and loads ChapelOut(34).
                GameObject.Find("magnitola").BroadcastMessage("endScane", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
