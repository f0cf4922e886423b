/*
 * Handles taps on the chapel window and its two boarded planks. A plank comes off only while
 * ic_crowbar is held. The first plank removed records its number in ChapelWindow.windowWood; the
 * second sets it to 3, enables the window collider and asks Script to show the forward button.
 * Without the crowbar a plank only shows text25.
 */
using UnityEngine;

public class windowTouch : MonoBehaviour
{
    private void OnMouseDown()
    {
        // The window is only made tappable in this class once both planks are gone; tapping it
        // replays the open-window text through ChapelWindow.scaneText.
        if(this.gameObject.name == "window")
        {
            GameObject.Find("Script").BroadcastMessage("scaneText", SendMessageOptions.DontRequireReceiver);
        }
        else if (this.gameObject.name == "wood1")
        {
            if(inventory.invObjName == "ic_crowbar")
            {
                // Order does not matter: if wood2 came off first, windowWood is 2, so this branch
                // sets it to 3, and the wood2 branch below works the same way in reverse.
                if(ChapelWindow.windowWood == 0)
                {
                    ChapelWindow.windowWood = 1;
                }
                else
                {
                    ChapelWindow.windowWood = 3;
                    GameObject.Find("window").GetComponent<BoxCollider2D>().enabled = true;
                    GameObject.Find("Script").BroadcastMessage("showBut", SendMessageOptions.DontRequireReceiver);
                }

                // Only wood1 triggers the crow scream and the woman animation; wood2 just plays
                // its plank sound.
                GameObject.Find("fon").GetComponent<Animation>().Play("VoronaScreamer");
                GameObject.Find("act6_screamer").GetComponent<Animation>().Play("showWoman");
                GameObject.Find("voronaScream").GetComponent<AudioSource>().Play();

                GameObject.Find("plank1").GetComponent<AudioSource>().Play();

                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text23"), SendMessageOptions.DontRequireReceiver);
                // Destroying the plank ends its taps, and on later loads ChapelWindow.Start
                // removes it again based on windowWood.
                Destroy(this.gameObject);
            }
            else
            {
                woodText();
            }
        }
        else if (this.gameObject.name == "wood2")
        {
            if (inventory.invObjName == "ic_crowbar")
            {
                if (ChapelWindow.windowWood == 0)
                {
                    ChapelWindow.windowWood = 2;
                }
                else
                {
                    ChapelWindow.windowWood = 3;
                    GameObject.Find("window").GetComponent<BoxCollider2D>().enabled = true;
                    GameObject.Find("Script").BroadcastMessage("showBut", SendMessageOptions.DontRequireReceiver);
                }

                GameObject.Find("plank2").GetComponent<AudioSource>().Play();
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text24"), SendMessageOptions.DontRequireReceiver);
                Destroy(this.gameObject);
            }
            else
            {
                woodText();
            }
        }
    }

    private void woodText()
    {
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text25"), SendMessageOptions.DontRequireReceiver);
    }
}
