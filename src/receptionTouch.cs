/*
 * Handles clicks on the reception scene's objects, choosing what to do by the clicked GameObject's
 * name: door, box, file1, file2, bigLock or close. Every branch except close first checks that no
 * inventory item is held (invObjName empty or null); holding any other item sends "bedItem" to
 * ContrlPanel instead. The door opens only once MainScript.GamePorgress is at least 33, and using
 * the ladder key on it sets that value. The box runs a paper sequence (box, then file1, then
 * file2) that disables door clicks until file2 is dismissed, and bigLock clears
 * Reception.lockRecCode so that lockRecBut presses build a fresh code.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

/// <summary>
/// One instance is attached to each clickable object, and all of them share this handler.
/// </summary>
public class receptionTouch : MonoBehaviour
{
    /// <summary>
    /// A name that matches no branch does nothing. The close branch is the only one that runs
    /// whatever item is held.
    /// </summary>
    void OnMouseDown()
    {
        //Если нажали на дверь
        if (gameObject.name == "door")
        {
            //Если инвентарь пустой
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                //Если в чулане ещё не открывали дверцу
                if (MainScript.GamePorgress < 33)
                {
                    //Комментарий
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("reception_text5"), SendMessageOptions.DontRequireReceiver);
                    //Закрываем
                    GameObject.Find("ContrlPanel").BroadcastMessage("closeDoor", 0, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    // A progress value of 33 or more means the ladder key has already been used,
                    // so the door opens with an empty hand from then on.
                    GameObject.Find("ContrlPanel").BroadcastMessage("openDoor", SendMessageOptions.DontRequireReceiver);
                }
            }
            //Если протягиваем ключ от ладдера
            else if (inventory.invObjName == "ic_keyLadder")
            {
                //Analytics
                Analytics.CustomEvent("act5OpenReception");

                //Если в инвентаре несколько ключей совпадает по названию, выбирается с наименьшим номером
                object[] keyName = new object[2];
                // keyName is sent to DelItem as the pair {item name, item number as a string}.
                keyName[0] = "ic_keyLadder";
                //Computed BroadCast 
                inventory.invList.ForEach(delegate (invBase item) {
                    // Each match overwrites keyName[1], so the last matching entry in invList
                    // order wins. If nothing matches, keyName[1] stays null.
                    if (item.invObjName == "ic_keyLadder")
                        keyName[1] = string.Empty + item.invObjNum;
                });
                //Destroyed Item of additional parameters
                GameObject.FindWithTag("inv").BroadcastMessage("DelItem", keyName, SendMessageOptions.DontRequireReceiver);
                //Переход состояния
                MainScript.GamePorgress = 33;

                //Открыть дверь
                GameObject.Find("openDoor").GetComponent<AudioSource>().Play();

                //Показываем кнопку вверх по лифту
                GameObject.Find("Script").BroadcastMessage("showBut", SendMessageOptions.DontRequireReceiver);

                //Коммент
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("reception_text6"), SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                // A wrong item gives the same door closing as an empty hand while progress is
                // below 33. At 33 or more, only the bedItem reaction happens.
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);

                //Если в чулане ещё не открывали дверцу
                if (MainScript.GamePorgress < 33)
                {
                    //Закрываем
                    GameObject.Find("ContrlPanel").BroadcastMessage("closeDoor", 0, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        //Если нажали на коробку
        else if (gameObject.name == "box")
        {
            //Если инвентарь пустой
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                //Прелоадер инвентаря
                GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);

                //Блюр
                GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);

                //Шмыг бумагой
                GameObject.Find("paperFlip").GetComponent<AudioSource>().Play();

                // The box's own Animation plays the file reveal. The later hideFile1 and hideFile2
                // clips are played on this same component, found by the name "box".
                GetComponent<Animation>().Play("showFile1");

                //Проги
                GameObject.Find("file1Text").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("reception_text7");

                //Выключить кликабельность двери и бэкграунда
                GameObject.Find("door").GetComponent<BoxCollider2D>().enabled = false;

                // Turning off both colliders stops the box and door from taking clicks while the
                // file is shown. Nothing here turns the box back on; Reception.Start enables it
                // when the scene loads with openLockReception equal to 1.
                GetComponent<BoxCollider2D>().enabled = false;

            }
            else
            {
                // A wrong item leaves the box closed and its collider enabled.
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        //Если нажали на файл 1
        else if (gameObject.name == "file1")
        {
            //Если инвентарь пустой
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                //Анимация
                GameObject.Find("box").GetComponent<Animation>().Play("hideFile1");

                //Блюр
                StartCoroutine("changeBlur");

                //Текст
                GameObject.Find("file2Text").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("reception_text8");

                //Шмыг бумагой
                GameObject.Find("paperFlip").GetComponent<AudioSource>().Play();
            }
            else
            {
                // A wrong item on file1 leaves the sequence where it is, so file1 stays shown.
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        //Если нажали на файлы
        else if (gameObject.name == "file2")
        {
            //Если инвентарь пустой
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                //Включить кликабельность двери
                GameObject.Find("door").GetComponent<BoxCollider2D>().enabled = true;

                //Анимация
                GameObject.Find("box").GetComponent<Animation>().Play("hideFile2");

                //Шмыг бумагой
                GameObject.Find("paperFlip").GetComponent<AudioSource>().Play();

                // The threshold of 67 picks between the two text variants, the same split that
                // Reception.Start uses for the room description.
                if (MainScript.GamePorgress < 67){GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("reception_text9"), SendMessageOptions.DontRequireReceiver);}
                else{GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("reception_text10"), SendMessageOptions.DontRequireReceiver);}

                // This ends the blur that the box click started with blurAll, closing the paper
                // sequence.
                GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                // A wrong item on file2 keeps the door collider off until the file is dismissed
                // with an empty hand.
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        //Если открыли большой замок
        else if (gameObject.name == "bigLock")
        {
            //Если инвентарь пустой
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                //Анимация
                GameObject.Find("bigLock").GetComponent<Animation>().Play("ShowLock");

                //Прелоадер инвентаря
                GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);

                //Блюр
                GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);

                //Выключить кликабельность двери
                GameObject.Find("door").GetComponent<BoxCollider2D>().enabled = false;

                //Ставим код замка как пустой
                Reception.lockRecCode = string.Empty;
            }

            else
            {
                // With a wrong item the lock panel is not shown, and lockRecCode keeps its
                // previous value.
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        //Кнопка закрыть
        else if (gameObject.name == "close")
        {
            //Анимация
            GameObject.Find("bigLock").GetComponent<Animation>().Play("HideLock");

            //Включить кликабельность двери
            GameObject.Find("door").GetComponent<BoxCollider2D>().enabled = true;
            //Выключить блюр
            GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);

        }

    }

    //Меняем блюр 
    IEnumerator changeBlur()
    {
        // The coroutine is started by its name as a string, so renaming it would silently break
        // the call from the file1 branch.
        GameObject.Find("blur").GetComponent<Animation>().Play("blurOff");
        // The 1.5-second gap lifts the blur briefly while hideFile1 plays, then the blur is
        // restored for file2.
        yield return new WaitForSeconds(1.5f);
        // This brings the blur back for file2, and it stays until the file2 branch sends blurOff.
        GameObject.Find("blur").GetComponent<Animation>().Play("blur");
    }

}
