/*
 * Scripts a lift scene as timed coroutines. Start hides the menu, plays the wake-up animation and
 * sound, and starts startText. startScreamer, Sreamer1Start and ScreamerUp are never started
 * inside this class. startScreamer is a 35-second timeline that sets progress to 28 and then 29
 * and ends with a button to Hall3(29); Sreamer1Start cuts it short through stopScreamer.
 * ScreamerUp ends by sending Death about 20 seconds after it starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.Analytics;

public class start5Act : MonoBehaviour {

	void Start () {
        GameObject.Find("ContrlPanel").BroadcastMessage("HideMenuAll", SendMessageOptions.RequireReceiver);
        GameObject.Find("Dark").GetComponent<Animation>().Play("liftWakeUp");
        GameObject.Find("headNoise").GetComponent<AudioSource>().Play();
        StartCoroutine("startText");
    }

    IEnumerator startText()
    {
        // colOn here is the first point at which this class enables the three colliders, five
        // seconds into the scene.
        yield return new WaitForSeconds(5);
        colOn();
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("start5Act_text1"), SendMessageOptions.RequireReceiver);
    }

    void colOn()
    {
        GameObject.Find("butLift").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("plakat").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("openDoor").GetComponent<BoxCollider2D>().enabled = true;
    }
    void colOff()
    {
        GameObject.Find("butLift").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("plakat").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("openDoor").GetComponent<BoxCollider2D>().enabled = false;
    }

    /// <summary>
    /// StopCoroutine with a string only stops a run started by StartCoroutine with the same name. A
    /// run started from an IEnumerator is not affected.
    /// </summary>
    void stopScreamer()
    {
        StopCoroutine("startScreamer");
    }

    /// <summary>
    /// The waits add up to 35 seconds: 5, 7, 7, 3, 10 and 3. Progress becomes 28 after the first 5
    /// seconds and 29 at the end, so stopping the run in between leaves it at 28.
    /// </summary>
    IEnumerator startScreamer()
    {
        yield return new WaitForSeconds(5);
        GameObject.Find("fon").GetComponent<Animation>().Play("shadowMove");
        GameObject.Find("scare").GetComponent<AudioSource>().Play();
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("start5Act_text2"), SendMessageOptions.RequireReceiver);

        MainScript.GamePorgress = 28;

        yield return new WaitForSeconds(7);
        GameObject.Find("scratch").GetComponent<AudioSource>().Play();
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("start5Act_text3"), SendMessageOptions.RequireReceiver);

        yield return new WaitForSeconds(7);
        GameObject.Find("damien").GetComponent<AudioSource>().Play();
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("start5Act_text4"), SendMessageOptions.RequireReceiver);
        yield return new WaitForSeconds(3);
        // The fifth button gets an empty target string.
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut5", new object[] { LocalizationManager.instance.GetLocalizedValue("liftIn_but1"), string.Empty }, SendMessageOptions.RequireReceiver);
        yield return new WaitForSeconds(10);
        // Hidebut with 5 removes the fifth button after its 10 seconds. The same message is sent
        // again below, before the doors reopen.
        GameObject.Find("ContrlPanel").BroadcastMessage("Hidebut", 5, SendMessageOptions.RequireReceiver);
        Destroy(GameObject.Find("screamerDoor"));
        GameObject.Find("fon").GetComponent<Animation>().Play("closeDoorShort");
        GameObject.Find("doorsClose").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3);
        Analytics.CustomEvent("act5LiftGoAway");
        MainScript.GamePorgress = 29;
        GameObject.Find("ContrlPanel").BroadcastMessage("Hidebut", 5, SendMessageOptions.RequireReceiver);
        GameObject.Find("fon").GetComponent<Animation>().Play("openDoor");
        GameObject.Find("scare2").GetComponent<AudioSource>().Play();
        GameObject.Find("doorsOpen").GetComponent<AudioSource>().Play();
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("start5Act_text5"), SendMessageOptions.RequireReceiver);
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut4", new object[] { LocalizationManager.instance.GetLocalizedValue("liftIn_but2"), "Hall3(29)" }, SendMessageOptions.RequireReceiver);
    }

    IEnumerator Sreamer1Start()
    {
        Analytics.CustomEvent("act5LiftOpenHatch");
        // Stopping startScreamer first keeps its timeline from changing progress or text during
        // this sequence. colOff then blocks the three colliders.
        stopScreamer();
        colOff();
        // No script on this scene's openDoor has stopCor, so the message must not require one.
        GameObject.Find("openDoor").BroadcastMessage("stopCor", SendMessageOptions.DontRequireReceiver);
        // Six camera slams follow one second apart, with a last gap of 0.9 seconds, about 5.9
        // seconds in all before the knock stops.
        GameObject.Find("knock").GetComponent<AudioSource>().Play();
        GameObject.Find("Main Camera").GetComponent<Animation>().Play("liftSlam");
        yield return new WaitForSeconds(1);
        GameObject.Find("Main Camera").GetComponent<Animation>().Play("liftSlam");
        yield return new WaitForSeconds(1);
        GameObject.Find("Main Camera").GetComponent<Animation>().Play("liftSlam");
        yield return new WaitForSeconds(1);
        GameObject.Find("Main Camera").GetComponent<Animation>().Play("liftSlam");
        yield return new WaitForSeconds(1);
        GameObject.Find("Main Camera").GetComponent<Animation>().Play("liftSlam");
        yield return new WaitForSeconds(1);
        GameObject.Find("Main Camera").GetComponent<Animation>().Play("liftSlam");
        yield return new WaitForSeconds(0.9f);
        GameObject.Find("knock").GetComponent<AudioSource>().Stop();
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("start5Act_text6"), SendMessageOptions.RequireReceiver);
        yield return new WaitForSeconds(5);
        // Controls are hidden before the bang, so no buttons are shown during the door-screamer
        // animation.
        GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.RequireReceiver);
        GameObject.Find("bang").GetComponent<AudioSource>().Play();
        GameObject.Find("fon").GetComponent<Animation>().Play("openDoorScreamer");
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("open").GetComponent<AudioSource>().Play();
    }

    IEnumerator ScreamerUp()
    {
        // Eight seconds of lift sounds (3, 1 and 4 seconds) pass before the stop and roof sounds
        // and text7.
        Analytics.CustomEvent("act5LiftScreamerUp");
        yield return new WaitForSeconds(3);
        GameObject.Find("eleStart").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1);
        GameObject.Find("eleLoop").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(4);
        GameObject.Find("eleLoop").GetComponent<AudioSource>().Stop();
        GameObject.Find("eleStop").GetComponent<AudioSource>().Play();
        GameObject.Find("roof").GetComponent<AudioSource>().Play();
        GameObject.Find("Main Camera").GetComponent<Animation>().Play("liftSlam");
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("start5Act_text7"), SendMessageOptions.RequireReceiver);

        yield return new WaitForSeconds(3);
        GameObject.Find("knock").GetComponent<AudioSource>().Play();
        GameObject.Find("Main Camera").GetComponent<Animation>().Play("liftSlam");
        // Only butLift and openDoor are re-enabled here; plakat is not turned back on in this
        // coroutine.
        GameObject.Find("butLift").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("openDoor").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("start5Act_text8"), SendMessageOptions.RequireReceiver);
        yield return new WaitForSeconds(1);
        GameObject.Find("Main Camera").GetComponent<Animation>().Play("liftSlam");
        yield return new WaitForSeconds(1);
        GameObject.Find("Main Camera").GetComponent<Animation>().Play("liftSlam");
        yield return new WaitForSeconds(1);
        GameObject.Find("Main Camera").GetComponent<Animation>().Play("liftSlam");
        yield return new WaitForSeconds(1);
        GameObject.Find("Main Camera").GetComponent<Animation>().Play("liftSlam");
        yield return new WaitForSeconds(1);
        GameObject.Find("Main Camera").GetComponent<Animation>().Play("liftSlam");
        yield return new WaitForSeconds(0.9f);
        GameObject.Find("knock").GetComponent<AudioSource>().Stop();
        // After the last slam, controls are hidden and the screamer plays. Death follows 3 seconds
        // later, 19.9 seconds after ScreamerUp began.
        GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.RequireReceiver);
        GameObject.Find("fon").GetComponent<Animation>().Play("screamerUp");
        GameObject.Find("screamer").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3);
        GameObject.Find("ContrlPanel").BroadcastMessage("Death", SendMessageOptions.RequireReceiver);
    }
}
