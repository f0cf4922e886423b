/*
 * Handles taps on every interactive object of the elevator interior and branches on the tapped
 * object's name, so one component serves the B1 and A1 to A3 floor buttons, the butLift panel
 * button, the close area and the door. Most taps first require an empty inventory.invObjName and
 * otherwise broadcast bedItem. Floor presses set the static LiftIn1.stageNum, hide controls,
 * disable colliders and start startElevator. After a timed ride, startElevator either ends the act
 * or opens the door onto the chosen floor and restores colliders and the exit button. GamePorgress
 * values 23, 26, 27 and 28 and the scene build index switch the crash, door and screamer branches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class liftInTouch : MonoBehaviour
{
    /// <summary>
    /// Set by screamerOn, which the progress-28 branch broadcasts to butLift, and read only in the
    /// butLift branch.
    /// </summary>
    bool screamerstart;

    //Push buttom elevator in
    void OnMouseDown()
    {
        //what player touch
        if (this.gameObject.name == "B1")
        {
            // Both empty and null mean no item is held. Any other value goes to bedItem at the end
            // of the branch.
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                GameObject.Find("pushBut").GetComponent<AudioSource>().Play();
                // gasButton 0 leaves B1 dead with text2, and 1 sends the lift to stage 0. Any
                // other value only plays the push sound.
                if (LiftIn1.gasButton == 0)
                {
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftIn_text2"), SendMessageOptions.DontRequireReceiver);
                }
                else if (LiftIn1.gasButton == 1)
                {
                    //Choose start stage
                    LiftIn1.stageNum = 0;
                    GameObject.Find("doorsClose").GetComponent<AudioSource>().Play();
                    GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("butLift").GetComponent<Animation>().Play("hideBut2");
                    GameObject.Find("fon").GetComponent<Animation>().Play("closeDoor");
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftIn_text3"), SendMessageOptions.DontRequireReceiver);
                    // stageNum 0 passes as num, which startElevator treats as the B1 ride: no
                    // crash check can match, and the menu stays hidden on arrival.
                    StartCoroutine("startElevator", LiftIn1.stageNum);
                    //Collider Light
                    GameObject.Find("close").GetComponent<PolygonCollider2D>().enabled = false;
                    // All four floor buttons stay disabled through the ride, because startElevator
                    // later enables only openDoor, plakat and butLift.
                    GameObject.Find("A1").GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("A2").GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("A3").GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("B1").GetComponent<BoxCollider2D>().enabled = false;
                }
            }
            else if (inventory.invObjName == "ic_gas" && LiftIn1.gasButton == 0)
            {
                //Metrics
                Analytics.CustomEvent("act7GasElevatorButton");
                //Metrics-end
                //Open_button
                LiftIn1.gasButton = 1;
                // gasButton is static, so the unlock lasts across scene loads. From then on,
                // holding gas on B1 reaches bedItem.
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftIn_text4"), SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }

        else if (this.gameObject.name == "A1" || this.gameObject.name == "A2" || this.gameObject.name == "A3")
        {
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                GameObject.Find("pushBut").GetComponent<AudioSource>().Play();
                // && binds tighter than ||, so each name is paired with its own floor. For
                // example, at stageNum 2, A2 goes to text6 while A1 or A3 starts a ride.
                if (this.gameObject.name == "A1" && LiftIn1.stageNum != 1 || this.gameObject.name == "A2" && LiftIn1.stageNum != 2 || this.gameObject.name == "A3" && LiftIn1.stageNum != 3)
                {
                    GameObject.Find("doorsClose").GetComponent<AudioSource>().Play();
                    if (this.gameObject.name == "A1")
                    {
                        LiftIn1.stageNum = 1;
                    }
                    else if (this.gameObject.name == "A2")
                    {
                        LiftIn1.stageNum = 2;
                    }
                    else if (this.gameObject.name == "A3")
                    {
                        LiftIn1.stageNum = 3;
                    }
                    GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("butLift").GetComponent<Animation>().Play("hideBut2");
                    // At progress 28 no ride happens. The door closes short, stopScreamer and
                    // ScreamerUp go to Script, and screamerOn sets the butLift flag, yet stageNum
                    // has already been changed above.
                    if(MainScript.GamePorgress != 28)
                    {
                    GameObject.Find("fon").GetComponent<Animation>().Play("closeDoor");
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftIn_text3"), SendMessageOptions.DontRequireReceiver);
                    StartCoroutine("startElevator", LiftIn1.stageNum);
                    }
                    else
                    {
                    /// Screamer on Deside
                    GameObject.Find("fon").GetComponent<Animation>().Play("closeDoorShort");
                    GameObject.Find("Script").BroadcastMessage("stopScreamer", SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("butLift").BroadcastMessage("screamerOn", SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftIn_text5"), SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("Script").BroadcastMessage("ScreamerUp", SendMessageOptions.DontRequireReceiver);
                    }
                    //Collider Light
                    GameObject.Find("close").GetComponent<PolygonCollider2D>().enabled = false;
                    // This is the same collider lock as the B1 ride, but on the screamer path no
                    // coroutine runs here to enable openDoor, plakat or butLift again.
                    GameObject.Find("A1").GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("A2").GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("A3").GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("B1").GetComponent<BoxCollider2D>().enabled = false;
                }
                else
                {
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftIn_text6"), SendMessageOptions.DontRequireReceiver);
                }
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        //Click elevator
        else if (this.gameObject.name == "butLift")
        {
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                // The three branches cover every case. The panel opens only outside progress 26
                // and 27 and before screamerOn. Progress 26 or 27 gives text7, and otherwise text8
                // is shown.
                if (MainScript.GamePorgress != 26 && MainScript.GamePorgress != 27 && !screamerstart)
                {
                    GetComponent<Animation>().Play("showBut");

                    // While the panel is open, butLift, openDoor and plakat are untappable. The
                    // close handler restores butLift, openDoor (except at progress 28) and plakat.
                    GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("openDoor").GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("plakat").GetComponent<BoxCollider2D>().enabled = false;
                }
                else if (MainScript.GamePorgress == 26 || MainScript.GamePorgress == 27)
                {
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftIn_text7"), SendMessageOptions.DontRequireReceiver);
                }
                else if (screamerstart)
                {
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftIn_text8"), SendMessageOptions.DontRequireReceiver);
                }
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }

        //Click for close
        else if (this.gameObject.name == "close")
        {
            GameObject.Find("butLift").GetComponent<Animation>().Play("hideBut");
            // Undoes the panel lock from the butLift branch, except that openDoor stays disabled
            // at progress 28.
            GameObject.Find("butLift").GetComponent<BoxCollider2D>().enabled = true;
            GetComponent<PolygonCollider2D>().enabled = false;
            if (MainScript.GamePorgress != 28)
            {
                GameObject.Find("openDoor").GetComponent<BoxCollider2D>().enabled = true;
            }
            GameObject.Find("plakat").GetComponent<BoxCollider2D>().enabled = true;
            //Collider Light 
            GameObject.Find("A1").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("A2").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("A3").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("B1").GetComponent<BoxCollider2D>().enabled = false;
            // Restores the default lift text through the mainText method that LiftIn1 defines.
            GameObject.Find("Script").BroadcastMessage("mainText", SendMessageOptions.DontRequireReceiver);
        }
        else if (this.gameObject.name == "openDoor")
        {

            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                // Build indexes below 28 only refuse with text9. At exactly 28, progress 26 opens
                // the door and progress 28 gives text11. Any other combination, such as index 28
                // at progress 27, does nothing.
                if (SceneManager.GetActiveScene().buildIndex<28)
                {
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftIn_text9"), SendMessageOptions.DontRequireReceiver);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 28 && MainScript.GamePorgress == 26)
                {
                    // Moving to 27 first keeps butLift on text7 and stops this branch from
                    // matching again. The door collider is also switched off below.
                    MainScript.GamePorgress = 27;
                    GameObject.Find("doorsOpen").GetComponent<AudioSource>().Play();
                    GameObject.Find("fon").GetComponent<Animation>().Play("openDoorShort");
                    GameObject.Find("Dark").GetComponent<Animation>().Play("lightUp");
                    GameObject.Find("openDoor").GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftIn_text10"), SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("Script").BroadcastMessage("startScreamer", SendMessageOptions.DontRequireReceiver);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 28 && MainScript.GamePorgress == 28)
                {
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftIn_text11"), SendMessageOptions.DontRequireReceiver);
                }
            }
            else
            {
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Reached through BroadcastMessage from the progress-28 branch. The flag is never cleared in
    /// this class, so it holds until this component is recreated.
    /// </summary>
    void screamerOn()
    {
        screamerstart = true;
    }

    /// <summary>
    /// Timeline: a 3 s wait, the start sound, 1 s, then the loop sound for 4 s, so every ride
    /// spends 8 s before branching. The crash path adds 0.5, 3 and 14 s, about 25.5 s in all before
    /// ActChange loads. An arrival adds 0.5 s before the door opens.
    /// </summary>
    IEnumerator startElevator(int num)
    {
        yield return new WaitForSeconds(3f);
        GameObject.Find("eleStart").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1f);
        GameObject.Find("eleLoop").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(4f);
        GameObject.Find("eleLoop").GetComponent<AudioSource>().Stop();
        // Only a ride to floor 3 at progress 23 crashes. It ends the act by setting ChooseAct to 4
        // and loading ActChange instead of opening the door.
        if (MainScript.GamePorgress == 23 && num == 3)
        {
            Analytics.CustomEvent("act3ElevatorCrash");
            GameObject.Find("eleStop").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("DarkLift").GetComponent<UnityEngine.UI.Image>().enabled = true;
            GameObject.Find("headNoise").GetComponent<AudioSource>().Play();
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("liftIn_text12"), SendMessageOptions.DontRequireReceiver);
            yield return new WaitForSeconds(3f);
            GameObject.Find("Black").GetComponent<Animation>().Play("ActEnd");
            yield return new WaitForSeconds(14f);
            MainScript.ChooseAct = 4;
            SceneManager.LoadScene("ActChange");
        }
        else
        {
        GameObject.Find("eleArriv").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("doorsClose").GetComponent<AudioSource>().Play();
        GameObject.Find("fon").GetComponent<Animation>().Play("openDoor");


        // Restores the colliders that the panel and the floor press disabled, but leaves A1, A2,
        // A3 and B1 off.
        GameObject.Find("openDoor").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("plakat").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("butLift").GetComponent<BoxCollider2D>().enabled = true;

            //Show menu
            if (num != 0)
        {
            // Only floor rides bring the menu back. After a B1 ride, the controls hidden by
            // HideControls stay hidden.
            GameObject.Find("ContrlPanel").BroadcastMessage("ShowMenuAll", SendMessageOptions.DontRequireReceiver);
        }

        object[] tempStorage = new object[2];
        tempStorage[0] = LocalizationManager.instance.GetLocalizedValue("but_exit");
        if (num == 1)
        {
            GameObject.Find("openDoor").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Hospital/Act3/LiftIn/Pic/1f_back");
            tempStorage[1] = "Lift1(21)";
        }
        else if (num == 2)
        {
            GameObject.Find("openDoor").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Hospital/Act3/LiftIn/Pic/2f_back");
            tempStorage[1] = "Lift2(7)";
        }
        else if (num == 3)
        {
            GameObject.Find("openDoor").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Hospital/Act3/LiftIn/Pic/3f_back");
            tempStorage[1] = "Hall3(29)";
        }
        //Puzzle
        else if (num == 0)
        { 
            GameObject.Find("openDoor").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("");
            // Unlike LiftIn1.Start, which shows no exit at stage 0, arrival from a B1 ride does
            // send an exit button, with this target.
            tempStorage[1] = "Amelin(54)";
        }

        GameObject.Find("ContrlPanel").BroadcastMessage("showBut2", tempStorage, SendMessageOptions.DontRequireReceiver);
        }
    }
}
