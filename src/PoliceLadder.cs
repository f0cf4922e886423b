/*
 * Plays a scripted four-part voice-over and then moves to the kitchen scene. Start fades in, and
 * startRec waits four seconds before playing the first clip on the "dean" object and showing its
 * localized text and a skip button on "ContrlPanel". Each later ScaneText step number plays the
 * next clip and text. Step 4 fades out, plays the "openRoom" sound and loads "Kitchen(62)". Before
 * every clip, the localized "continue" entry is checked again to choose between the plain clip and
 * its _eng variant.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class PoliceLadder : MonoBehaviour {

    void Start()
    {
        // The "ScaneIn" clip starts at once, while startRec runs alongside it and stays silent
        // until its 4-second wait ends.
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
        StartCoroutine("startRec");
        // DontRequireReceiver lets the broadcast pass without an error when nothing on the
        // FonSound object has a Check method.
        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }
    IEnumerator startRec()
    {
        yield return new WaitForSeconds(4f);
        // A match with the Russian text picks the clip without the _eng suffix. Any other value of
        // the entry, including another language, picks the _eng clip.
        if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
        { GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("NY/PoliceLadder/Sounds/uolter1"); }
        else { GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("NY/PoliceLadder/Sounds/uolter_eng1"); }
        GameObject.Find("dean").GetComponent<AudioSource>().Play();
        // Text keys run one ahead of the step numbers. startRec shows police1_text1 with uolter1,
        // and ScaneText step N shows police1_text(N+1) with clip uolter(N+1), so step 3 uses text4
        // and uolter4.
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police1_text1"), SendMessageOptions.DontRequireReceiver);
        GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Only step numbers 1 to 4 have an effect; any other value falls through every branch. Steps 1
    /// to 3 never wait, and only step 4 yields and spans several frames.
    /// </summary>
    IEnumerator ScaneText(int SkipText)
    {
        if(SkipText == 1)
        {
            if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
            { GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("NY/PoliceLadder/Sounds/uolter2"); }
            else { GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("NY/PoliceLadder/Sounds/uolter_eng2"); }
            GameObject.Find("dean").GetComponent<AudioSource>().Play();
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police1_text2"), SendMessageOptions.DontRequireReceiver);
            GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
        }
        if (SkipText == 2)
        {
            if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
            { GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("NY/PoliceLadder/Sounds/uolter3"); }
            else { GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("NY/PoliceLadder/Sounds/uolter_eng3"); }
            GameObject.Find("dean").GetComponent<AudioSource>().Play();
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police1_text3"), SendMessageOptions.DontRequireReceiver);
            GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
        }
        if (SkipText == 3)
        {
            if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
            { GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("NY/PoliceLadder/Sounds/uolter4"); }
            else { GameObject.Find("dean").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("NY/PoliceLadder/Sounds/uolter_eng4"); }
            GameObject.Find("dean").GetComponent<AudioSource>().Play();
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police1_text4"), SendMessageOptions.DontRequireReceiver);
            GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
        }
        if(SkipText == 4)
        {
            // Controls hide, the slow fade-out starts and the voice stops together. The "openRoom"
            // sound plays 2 s later and the kitchen loads 2 s after that, 4 s in all from the
            // step.
            GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
            GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOutSlow");
            GameObject.Find("dean").GetComponent<AudioSource>().Stop();
            yield return new WaitForSeconds(2f);
            GameObject.Find("openRoom").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(2f);
            SceneManager.LoadScene("Kitchen(62)");
        }
    }
}
