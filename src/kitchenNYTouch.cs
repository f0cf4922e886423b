/*
 * Handles clicks on the kitchen's objects. One script type serves them all and picks its reaction
 * from the name of the object it sits on. With an empty inventory slot, most objects clear the
 * panel and show a localized description, while holding an item sends "bedItem" to the control
 * panel instead. The lamp, santa, recorder and newspaper also read or change kitchenNY's static
 * counters. The recorder and newspaper clicks flip the room's colliders by broadcasting colSwitch
 * to "Script", and a later step or click undoes each flip.
 */
using UnityEngine;
using UnityEngine.UI;

public class kitchenNYTouch : MonoBehaviour
{
    int count;
    /// <summary>
    /// Unity calls OnMouseDown only for a click on an enabled collider of this object, so while
    /// colSwitch has a collider turned off, its object ignores clicks. A name that matches no
    /// branch does nothing.
    /// </summary>
    void OnMouseDown()
    {
        // Knife, raka, flower, plita, shkaf, brokenWindow, blood, mishura and koffe all follow one
        // pattern: Disable then their own description key when empty-handed, or Disable then
        // bedItem otherwise. Only lamp, recorder, santa and news add state or effects.
        if (gameObject.name == "knife")
        {
            // Null and empty both mean nothing is held. Every branch uses this same test to choose
            // between describing the object and answering a held item.
            if (inventory.invObjName == "" || inventory.invObjName == null)
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text14"), SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                // The held item's name is not read here; the object answers any held item with
                // bedItem.
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "lampa")
        {
            if (inventory.invObjName == "" || inventory.invObjName == null)
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                // The guard runs the lamp's effect once per run. kitchLamp is static, so later
                // clicks, even after the kitchen reloads, skip the sound and do not look up
                // "SvetBlack", which kitchenNY.Start has already removed.
                if (kitchenNY.kitchLamp == 0)
                {
                    kitchenNY.kitchLamp = 1;
                    GameObject.Find("lampBalb").GetComponent<AudioSource>().Play();
                    Destroy(GameObject.Find("SvetBlack").transform.gameObject);
                }
                // The description shows on every empty-handed click, after the first-time effects.
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text9"), SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "raka")
        {
            if (inventory.invObjName == "" || inventory.invObjName == null)
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text8"), SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "flower")
        {
            if (inventory.invObjName == "" || inventory.invObjName == null)
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text7"), SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "plita")
        {
            if (inventory.invObjName == "" || inventory.invObjName == null)
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text5"), SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "shkaf")
        {
            if (inventory.invObjName == "" || inventory.invObjName == null)
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text4"), SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "brokenWindow")
        {
            if (inventory.invObjName == "" || inventory.invObjName == null)
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text6"), SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "recorder")
        {
            if (inventory.invObjName == "" || inventory.invObjName == null)
            {
                // Begins the recording that kitchenNY.ScaneText continues. The colSwitch broadcast
                // flips the room's colliders for playback, and ScaneText step 3 flips them back
                // and brings the controls back.
                GameObject.Find("recPlay").GetComponent<AudioSource>().Play();
                GameObject.Find("Script").BroadcastMessage("colSwitch", SendMessageOptions.DontRequireReceiver);
                // Inventory and controls are hidden for playback. Unlike the other branches, no
                // Disable is sent here; stopDisable goes to the panel just before the first line
                // and the skip button appear.
                GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
                // Same language test as the scene scripts: a match with the Russian text picks
                // dean1, and anything else picks dean_eng1.
                if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
                { GameObject.Find("recorder").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("NY/Kitchen/Sounds/dean1"); }
                else { GameObject.Find("recorder").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("NY/Kitchen/Sounds/dean_eng1"); }
                GameObject.Find("recorder").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("stopDisable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text15"), SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "blood")
        {
            if (inventory.invObjName == "" || inventory.invObjName == null)
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text2"), SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "mishura")
        {
            // Any of the PolygonCollider2D shapes on "mishura" leads here, since colSwitch turns
            // them all on or off together.
            if (inventory.invObjName == "" || inventory.invObjName == null)
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text3"), SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "santa")
        {
            if (inventory.invObjName == "" || inventory.invObjName == null)
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                // The text follows the visit counter that kitchenNY.Start advanced: 1 gives
                // police2_text10, 2 gives police2_text11 and 3 gives police2_text12. Any other
                // value leaves only the Disable effect.
                if (kitchenNY.santa == 1)
                {
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text10"), SendMessageOptions.DontRequireReceiver);
                }
                else if (kitchenNY.santa == 2)
                {
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text11"), SendMessageOptions.DontRequireReceiver);
                }
                else if (kitchenNY.santa == 3)
                {
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text12"), SendMessageOptions.DontRequireReceiver);
                }
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "koffe")
        {
            if (inventory.invObjName == "" || inventory.invObjName == null)
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text13"), SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "news")
        {
            if (inventory.invObjName == "" || inventory.invObjName == null)
            {
                // The page sound plays on both the opening and the closing click.
                GameObject.Find("paperFlip").GetComponent<AudioSource>().Play();
                // The first click opens the newspaper and the second closes it. Each click toggles
                // the colliders, so the pair leaves the room clickable again. The "news" collider
                // itself is not in the toggle after kitchNews leaves 0, so the toggle runs after
                // kitchNews is set and the newspaper stays clickable for the closing click.
                if (kitchenNY.kitchNews == 0)
                {
                    // On the first click the inventory is hidden and the panel blurred, and the
                    // two texts are set before the news animation plays.
                    kitchenNY.kitchNews = 1;
                    GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("mainText").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("police2_text19");
                    GameObject.Find("discText").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("police2_text20");
                    GameObject.Find("news").GetComponent<Animation>().Play();
                }
                else
                {
                    // Setting 2 makes the next kitchen load remove the newspaper and hold the
                    // santa counter. While bird is 0, that load also plays the raven scare and
                    // then raises kitchNews to 3.
                    kitchenNY.kitchNews = 2;
                    GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police2_text21"), SendMessageOptions.DontRequireReceiver);
                    // Destroy takes effect at the end of the frame, and the rest of this method
                    // still runs. The colSwitch broadcast below finds kitchNews already at 2, so
                    // it leaves the news collider alone.
                    Destroy(gameObject);
                }
                GameObject.Find("Script").BroadcastMessage("colSwitch", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
