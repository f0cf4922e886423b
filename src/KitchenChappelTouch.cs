/*
 * Handles taps on the chapel kitchen props, choosing the reaction from the tapped object's name
 * and from whether inventory.invObjName holds an item. Tapping with an item where none is expected
 * sends bedItem to ContrlPanel. The pot puzzle moves in order through the shared
 * KitchenChapel.potCapRemove value: lifting potCap moves it from 0 to 1, inspecting the pot
 * empty-handed moves it from 1 to 2, and using ic_laddle on the pot once the value is above 0 uses
 * up the ladle and exposes the key. The ladle itself takes two taps, one to bring it forward and
 * one to take it.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class KitchenChappelTouch : MonoBehaviour
{
    private void OnMouseDown()
    {
        if (gameObject.name == "pot")
        {
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                // At potCapRemove 0 the cap is still on, so only the closed-pot text appears and
                // no state changes.
                if (KitchenChapel.potCapRemove == 0)
                {
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text45"), SendMessageOptions.DontRequireReceiver);
                }
                else if (KitchenChapel.potCapRemove == 1)
                {
                    // This is set before the text, so later empty-handed taps drop into the last
                    // branch and show text47.
                    KitchenChapel.potCapRemove = 2;
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text46"), SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text47"), SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (inventory.invObjName == "ic_laddle" && KitchenChapel.potCapRemove > 0)
            {
                object[] itemInfo = new object[2];
                itemInfo[0] = "ic_laddle";
                // This looks up the held ladle's inventory number so DelItem knows which entry to
                // remove. If several entries are named ic_laddle the last one wins; if there are
                // none, itemInfo[1] stays null.
                inventory.invList.ForEach(
                   delegate (invBase item)
                   {
                       if (item.invObjName == "ic_laddle")
                       {
                           itemInfo[1] = "" + item.invObjNum;
                       }
                   });
                GameObject.FindWithTag("inv").BroadcastMessage("DelItem", itemInfo, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("potKey").GetComponent<AudioSource>().Play();
                // Enabling the key's collider and raising its sorting order to 30 makes it
                // tappable through the key branch below, while the inventory hides, the scene
                // blurs and Script receives colOff.
                GameObject.Find("key").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("key").GetComponent<SpriteRenderer>().sortingOrder = 30;
                GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "potCap")
        {
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                if (KitchenChapel.potCapRemove == 0)
                {
                    // Only the first empty-handed tap on the cap triggers the scream; once
                    // potCapRemove is 1 or 2, tapping the cap does nothing.
                    KitchenChapel.potCapRemove = 1;
                    GameObject.Find("fon").GetComponent<Animation>().Play("potScreamer");
                    GameObject.Find("screamer").GetComponent<AudioSource>().Play();
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text48"), SendMessageOptions.DontRequireReceiver);
                }
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "povareshka")
        {
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                // Sorting order 30 doubles as the brought-forward flag. The first tap sets it,
                // plays showPovar and blurs the scene; the second tap sees 30 and takes the ladle.
                if (this.GetComponent<SpriteRenderer>().sortingOrder != 30)
                {
                    this.GetComponent<SpriteRenderer>().sortingOrder = 30;
                    MainScript.GamePorgress = 47;
                    GameObject.Find("fon").GetComponent<Animation>().Play("showPovar");
                    GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    Analytics.CustomEvent("act6TakeLaddle");
                    // New entries are numbered Count + 1, so with two items already held the ladle
                    // gets number 3. AddItem then receives the name of that last entry.
                    inventory.invList.Add(new invBase(inventory.invList.Count + 1, "ic_laddle"));
                    GameObject.FindWithTag("inv").BroadcastMessage("AddItem", inventory.invList[inventory.invList.Count - 1].invObjName, SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text49"), SendMessageOptions.DontRequireReceiver);

                    // Destroying the prop means the ladle can only be taken once.
                    Destroy(gameObject);
                }
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "key")
        {
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                Analytics.CustomEvent("act6TakeKeyChulan");

                // Uses the same Count + 1 numbering as the ladle. No second tap is needed because
                // the pot branch has already raised the key to order 30, and GamePorgress moves
                // from 47 to 48.
                inventory.invList.Add(new invBase(inventory.invList.Count + 1, "ic_keyChulan"));
                GameObject.FindWithTag("inv").BroadcastMessage("AddItem", inventory.invList[inventory.invList.Count - 1].invObjName, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text50"), SendMessageOptions.DontRequireReceiver);
                MainScript.GamePorgress = 48;
                Destroy(gameObject);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "tumba")
        {
            // The remaining props only show a description line when tapped empty-handed.
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text51"), SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "skalka")
        {
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text52"), SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name == "mycop")
        {
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text53"), SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
