/*
 * Sets up a room scene whose start depends on MainScript.GamePorgress. At 0 it plays a wake-up
 * fade with the first text. Otherwise it destroys the screpka object and shows a button built from
 * 201_but1 and the string Hall2(4). WinGame handles a won mini-game: it removes the ic_pin item
 * from the inventory, sets progress to 1 and shows the same button. colSwitch flips the room's
 * colliders, and game201 calls it by broadcast when its mini-game closes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class but201 : MonoBehaviour
{
    RectTransform boxMove;
    float x;

    /// <summary>
    /// Static. In this class it only decides whether colSwitch also flips the screpka collider,
    /// which happens only while the value is 0.
    /// </summary>
    public static int screpka;

    void Start()
    {
        // Runs before the progress branch, so the colliders are flipped even on the path that then
        // destroys screpka. Destroy takes effect at the end of the frame, so colSwitch still finds
        // that object here.
        colSwitch();

        if (MainScript.GamePorgress == 0)
        {
            GameObject.Find("Black").GetComponent<Animation>().Play("WakeUp");
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("201_text1"), SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
            Destroy(GameObject.Find("screpka"));
            object[] but4 = new object[2];
            but4[0] = LocalizationManager.instance.GetLocalizedValue("201_but1");
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("201_text2"), SendMessageOptions.DontRequireReceiver);
            but4[1] = "Hall2(4)";
            GameObject.Find("ContrlPanel").BroadcastMessage("showBut4", but4, SendMessageOptions.DontRequireReceiver);
        }

        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }

    public void WinGame()
    {
        Analytics.CustomEvent("act1WinMiniGame");
        object[] itemInfo = new object[2];
        itemInfo[0] = "ic_pin";
        // Walks the whole inventory. If several ic_pin entries exist, the last one's number wins;
        // if none exists, itemInfo[1] stays null. The number is sent as a string.
        inventory.invList.ForEach(delegate (invBase item)
        {
            if (item.invObjName == "ic_pin")
            {
                itemInfo[1] = "" + item.invObjNum;
            }
        });
        GameObject.FindWithTag("inv").BroadcastMessage("DelItem", itemInfo, SendMessageOptions.DontRequireReceiver);
        // Setting 1 makes Start take the second branch the next time this scene loads.
        MainScript.GamePorgress = 1;
        object[] but4 = new object[2];
        but4[0] = LocalizationManager.instance.GetLocalizedValue("201_but1");
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("201_text3"), SendMessageOptions.DontRequireReceiver);
        but4[1] = "Hall2(4)";
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut4", but4, SendMessageOptions.DontRequireReceiver);
    }

    public void colOn()
    {
        GameObject.Find("chair").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("plakat").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("dver").GetComponent<BoxCollider2D>().enabled = true;
    }

    public void colOff()
    {
        GameObject.Find("chair").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("plakat").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("dver").GetComponent<BoxCollider2D>().enabled = false;
    }

    public void colSwitch()
    {
        if (screpka == 0)
        {
            // Each collider is set to the opposite of isActiveAndEnabled. That property is also
            // false for an enabled collider on an inactive object, so such a collider would be set
            // to enabled.
            GameObject.Find("screpka").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("screpka").GetComponent<BoxCollider2D>().isActiveAndEnabled;
        }

        GameObject.Find("chair").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("chair").GetComponent<BoxCollider2D>().isActiveAndEnabled;
        GameObject.Find("plakat").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("plakat").GetComponent<BoxCollider2D>().isActiveAndEnabled;
        GameObject.Find("dver").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("dver").GetComponent<BoxCollider2D>().isActiveAndEnabled;
    }
}
