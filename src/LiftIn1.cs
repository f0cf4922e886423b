/*
 * Sets up the elevator interior on load: fades in, shows the main text, and uses the static
 * stageNum of the last ride to swap the door background sprite and offer an exit button to that
 * floor. liftInTouch writes stageNum and gasButton and repeats the same sprite and exit setup when
 * a ride arrives.
 */
using UnityEngine;

public class LiftIn1 : MonoBehaviour
{
    public static int stageNum;
    public static int gasButton;

    void Start()
    {
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
        object[] tempStorage = new object[2];
        tempStorage[0] = LocalizationManager.instance.GetLocalizedValue("but_exit");
        mainText();
        if (stageNum == 1)
        {
            GameObject.Find("openDoor").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Hospital/Act3/LiftIn/Pic/1f_back");
            tempStorage[1] = "Lift1(21)";
        }
        else if (stageNum == 2)
        {
            GameObject.Find("openDoor").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Hospital/Act3/LiftIn/Pic/2f_back");
            tempStorage[1] = "Lift2(7)";
        }
        else if (stageNum == 3)
        {
            GameObject.Find("openDoor").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Hospital/Act3/LiftIn/Pic/3f_back");
            tempStorage[1] = "Hall3(29)";
        }
        // After a B1 ride (stageNum 0) there is no exit target, so no exit button is shown.
        if (tempStorage[1] != null)
            GameObject.Find("ContrlPanel").BroadcastMessage("showBut2", tempStorage, SendMessageOptions.DontRequireReceiver);
        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// liftInTouch also broadcasts this to the Script object when the floor panel is closed, which
    /// restores this text.
    /// </summary>
    void mainText()
    {
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftIn_text1"), SendMessageOptions.DontRequireReceiver);
    }

}
