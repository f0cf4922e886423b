/*
 * Sets up the kitchen scene on every load, using four static counters that outlive scene loads and
 * that kitchenNYTouch also reads and writes. Start fades in and advances the santa object through
 * its poses. It flips the room's click colliders with colSwitch and removes the newspaper or
 * "SvetBlack" once earlier visits are done with them. It then either plays the raven scare or
 * shows the intro text and two scene-exit buttons. ScaneText carries the recorder playback that a
 * recorder click begins, and its last step flips the colliders back and restores the controls.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class kitchenNY : MonoBehaviour
{
    /// <summary>
    /// Visit counter for the santa object. Each load with kitchNews other than 2 raises it by one
    /// until it reaches 3: 0→1 on the first visit with no move, 1→2 on the second (moved and scaled
    /// to 1.2), and 2→3 on the third (moved again, animated, laugh plays).
    /// </summary>
    public static int santa;
    /// <summary>
    /// Start plays the raven scare only while this is 0.
    /// </summary>
    public static int bird;
    /// <summary>
    /// Newspaper state: 0 before the first click, 1 while open, 2 after the closing click, and 3
    /// once the raven scare has played. kitchenNYTouch sets 1 and 2, and Start sets 3.
    /// </summary>
    public static int kitchNews;
    /// <summary>
    /// Set to 1 by the first empty-handed lamp click. Any value above 0 makes Start remove
    /// "SvetBlack" on later loads.
    /// </summary>
    public static int kitchLamp;

    void Start()
    {
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
        // A load with kitchNews at 2 skips all three branches, so the counter pauses on the visit
        // right after the newspaper is closed. At santa 3 nothing matches either, so the counter
        // stays there.
        if (santa == 1 && kitchNews != 2)
        {
            GameObject.Find("santa").GetComponent<Transform>().localPosition = new Vector3(2.22f, -0.58f, 0.0f);
            GameObject.Find("santa").GetComponent<Transform>().localScale = new Vector3(1.2f, 1.2f, 0.0f);
            santa++;
        }
        else if (santa == 2 && kitchNews != 2)
        {
            GameObject.Find("santa").GetComponent<Transform>().localPosition = new Vector3(1.47f, 0.83f, 0.0f);
            GameObject.Find("santa").GetComponent<Animation>().Play();
            GameObject.Find("santaLaught").GetComponent<AudioSource>().Play();
            santa++;
        }
        else if (santa == 0 && kitchNews != 2)
        {
            santa++;
        }
        // colSwitch inverts each collider rather than setting it, so later flips must come in
        // pairs to keep the state this call leaves. The recorder click pairs with ScaneText step
        // 3, and the two newspaper clicks pair with each other.
        colSwitch();
        if (kitchNews > 1)
        {
            // Once kitchNews reaches 2 or 3, the newspaper is removed on every later load. From
            // then on colSwitch also skips it, so it never looks up the missing object.
            Destroy(GameObject.Find("news"));
        }
        if (kitchLamp > 0)
        {
            // This keeps the lamp's first-click effect in place on return visits.
            Destroy(GameObject.Find("SvetBlack").transform.gameObject);
        }
        // Only the load where kitchNews is exactly 2 can play the scare, and raising it to 3 stops
        // it from repeating. This branch sets no text and shows no exit buttons, unlike the else
        // branch.
        if (kitchNews == 2 && bird == 0)
        {
            kitchNews++;
            GameObject.Find("bird").GetComponent<Animation>().Play("ravenScreamer");
            GameObject.Find("raven").GetComponent<AudioSource>().Play();
        }
        else
        {
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text1"), SendMessageOptions.DontRequireReceiver);
            buttons();

        }
        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// BroadcastMessage carries a single argument, so each exit button gets a two-item array: the
    /// localized label at index 0 and the scene to load at index 1. Disable is sent to the panel
    /// before the buttons are shown.
    /// </summary>
    void buttons()
    {
        object[] text1 = new object[2];
        object[] text2 = new object[2];
        text1[0] = LocalizationManager.instance.GetLocalizedValue("detective2_but1");
        text2[0] = LocalizationManager.instance.GetLocalizedValue("detective2_but2");
        GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
        text1[1] = "Bathroom(63)";
        text2[1] = "Bedroom(64)";
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut3", text1, SendMessageOptions.DontRequireReceiver);
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut4", text2, SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Covers the room's clickable objects, including every PolygonCollider2D on "mishura". The
    /// "news" collider takes part only while kitchNews is 0.
    /// </summary>
    void colSwitch()
    {

        GameObject.Find("blood").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("blood").GetComponent<BoxCollider2D>().enabled;
        GameObject.Find("shkaf").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("shkaf").GetComponent<BoxCollider2D>().enabled;
        GameObject.Find("plita").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("plita").GetComponent<BoxCollider2D>().enabled;
        GameObject.Find("brokenWindow").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("brokenWindow").GetComponent<BoxCollider2D>().enabled;
        foreach (PolygonCollider2D col in GameObject.Find("mishura").GetComponents<PolygonCollider2D>())
        {
            col.enabled = !col.enabled;
        }
        GameObject.Find("flower").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("flower").GetComponent<BoxCollider2D>().enabled;
        GameObject.Find("raka").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("raka").GetComponent<BoxCollider2D>().enabled;
        GameObject.Find("lampa").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("lampa").GetComponent<BoxCollider2D>().enabled;
        GameObject.Find("santa").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("santa").GetComponent<BoxCollider2D>().enabled;
        GameObject.Find("koffe").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("koffe").GetComponent<BoxCollider2D>().enabled;
        GameObject.Find("knife").GetComponent<PolygonCollider2D>().enabled = !GameObject.Find("knife").GetComponent<PolygonCollider2D>().enabled;

        GameObject.Find("recorder").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("recorder").GetComponent<BoxCollider2D>().enabled;
        if (kitchNews == 0)
        {
            GameObject.Find("news").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("news").GetComponent<BoxCollider2D>().enabled;
        }
    }

    /// <summary>
    /// Carries on the recording that the recorder click in kitchenNYTouch begins with dean1 and
    /// police2_text15. Step 1 plays dean2 and step 2 plays dean3, each with its text and a skip
    /// button, and step 3 ends playback. Any other step number reaches only the final 2-second
    /// wait, which has nothing after it.
    /// </summary>
    IEnumerator ScaneText(int SkipText)
    {
        if (SkipText == 1)
        {
            if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
            { GameObject.Find("recorder").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("NY/Kitchen/Sounds/dean2"); }
            else { GameObject.Find("recorder").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("NY/Kitchen/Sounds/dean_eng2"); }
            GameObject.Find("recorder").GetComponent<AudioSource>().Play() ;
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text16"), SendMessageOptions.DontRequireReceiver);
            GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
        }
        if (SkipText == 2)
        {
            if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
            { GameObject.Find("recorder").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("NY/Kitchen/Sounds/dean3"); }
            else { GameObject.Find("recorder").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("NY/Kitchen/Sounds/dean_eng3"); }
            GameObject.Find("recorder").GetComponent<AudioSource>().Play();
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text22"), SendMessageOptions.DontRequireReceiver);
            GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
        }
        if (SkipText == 3)
        {
            // The recorder click flipped the colliders for playback, and this flip returns them to
            // the state Start left. The step then shows the controls and sends Showbut for 3 and
            // 4, the two slots that buttons() fills with exits, before stopping the recording.
            colSwitch();
            GameObject.Find("ContrlPanel").BroadcastMessage("ShowControls", SendMessageOptions.DontRequireReceiver);
            GameObject.Find("ContrlPanel").BroadcastMessage("Showbut", 3, SendMessageOptions.DontRequireReceiver);
            GameObject.Find("ContrlPanel").BroadcastMessage("Showbut", 4, SendMessageOptions.DontRequireReceiver);
            GameObject.Find("recorder").GetComponent<AudioSource>().Stop();
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text17"), SendMessageOptions.DontRequireReceiver);
            GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
        }
        yield return new WaitForSeconds(2f);
    }
}
