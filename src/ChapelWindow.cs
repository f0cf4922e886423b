/*
 * Sets up the chapel-window scene on load from the shared windowWood value. It fades in, removes
 * whichever planks were already pried off, and posts the matching text and buttons to the
 * ContrlPanel object. windowTouch changes windowWood and calls scaneText and showBut through the
 * Script object, so both scripts agree on plank state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChapelWindow : MonoBehaviour {

    /// <summary>
    /// Plank state that survives scene loads: 0 means both planks are in place, 1 means only wood1
    /// is gone, 2 means only wood2 is gone, and 3 means both are gone and the window is open.
    /// </summary>
    public static int windowWood;

    private void Start()
    {
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");

        if(windowWood == 1)
        {
            Destroy(GameObject.Find("wood1"));
        }
        if (windowWood == 2)
        {
            Destroy(GameObject.Find("wood2"));
        }
        // Only 3 gets the open-window text and the forward button; 0, 1 and 2 all fall through to
        // the generic text.
        if (windowWood == 3)
        {
            Destroy(GameObject.Find("wood2"));
            Destroy(GameObject.Find("wood1"));
            scaneText();
            showBut();
        }
        else
        {
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text21"), SendMessageOptions.DontRequireReceiver);
        }

        object[] bd = new object[2];
        bd[0] = LocalizationManager.instance.GetLocalizedValue("but_back");
        bd[1] = "ChapelOut(34)";

        GameObject.Find("ContrlPanel").BroadcastMessage("showBut1", bd, SendMessageOptions.DontRequireReceiver);

        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }

    private void scaneText()
    {
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text22"), SendMessageOptions.DontRequireReceiver);
    }

    private void showBut()
    {
        object[] bd = new object[2];
        bd[0] = LocalizationManager.instance.GetLocalizedValue("detective3_but2");
        bd[1] = "ChapelIn(36)";

        GameObject.Find("ContrlPanel").BroadcastMessage("showBut2", bd, SendMessageOptions.DontRequireReceiver);
    }
}
