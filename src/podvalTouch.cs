using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Handles clicks on the basement door and its lock. Lock progress lives in the static
/// Podval.lockPodval, so it survives reloading this scene; the door knock runs its slam sequence
/// only while Podval.knockPodval is 0.
/// </summary>
public class podvalTouch : MonoBehaviour
{
    //Если нажать на дверь
    void OnMouseDown()
    {
        // Each branch is chosen by the clicked object's name, so renaming "door" or "lock" in the
        // scene silently turns that branch off.
        if (gameObject.name == "door")
        {
            //Если инвентарь пустой
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                //Played knock Sound
                GameObject.Find("knock").GetComponent<AudioSource>().Play();

                //Соощения персонажа
                GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("ladder0_text5"), SendMessageOptions.DontRequireReceiver);

                //Если это первый раз
                if (Podval.knockPodval == 0)
                {
                    //Запускаем анимацию прогиб двери и звук закрываемой двери
                    Podval.knockPodval = 1;
                    //Фоновый звук
                    GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
                    //Удар в дверь через 2 секунды
                    StartCoroutine("Slam");
                }
            }
            else
            {
                // An item is held but the door accepts none, so the control panel shows its
                // wrong-item response.
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        //Если нажали на замок
        else if (gameObject.name == "lock")
        {
            //Если инвентарь пустой
            if (inventory.invObjName == string.Empty || inventory.invObjName == null)
            {
                //Если это не второй замок
                if (Podval.lockPodval != 2)
                {
                    // lockPodval is 0 or 1 here: the lock is still at least partly shut and
                    // rattles.
                    GameObject.Find("Sounds/lock").GetComponent<AudioSource>().Play();
                    //Message
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("ladder0_text6"), SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    // After both locks are off, the click only produces a remark.
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("ladder0_text7"), SendMessageOptions.DontRequireReceiver);
                }
            }
            //Если персонаж показывает ключ
            else if (inventory.invObjName == "ic_keyBasement1")
            {
                //Analytics
                Analytics.CustomEvent("act7OpenBasementLock1");

                //Если в инвентаре несколько ключей совпадает по названию, выбирается с наименьшим номером
                object[] keyName = new object[2];
                // DelItem gets a two-slot array: item name, then the item number as a string.
                keyName[0] = "ic_keyBasement1";
                //Computed BroadCast 
                inventory.invList.ForEach(delegate (invBase item) {
                    // Every match overwrites slot 1, so the number sent is from the last matching
                    // item in list order. With no match slot 1 stays null.
                    if (item.invObjName == "ic_keyBasement1")
                        keyName[1] = string.Empty + item.invObjNum;
                });
                //Destroyed Item of additional parameters
                GameObject.FindWithTag("inv").BroadcastMessage("DelItem", keyName, SendMessageOptions.DontRequireReceiver);
                //Скрытие замка
                hideLock();
            }
            //Если персонаж показывает ключ
            else if (inventory.invObjName == "ic_keyBasement2")
            {
                //Analytics
                Analytics.CustomEvent("act7OpenBasementLock2");

                //Если в инвентаре несколько ключей совпадает по названию, выбирается с наименьшим номером
                object[] keyName = new object[2];
                // Same two-slot payload as for the first basement key.
                keyName[0] = "ic_keyBasement2";
                //Computed BroadCast 
                inventory.invList.ForEach(delegate (invBase item) {
                    // The last match in list order wins here too.
                    if (item.invObjName == "ic_keyBasement2")
                        keyName[1] = string.Empty + item.invObjNum;
                });
                //Destroyed Item of additional parameters
                GameObject.FindWithTag("inv").BroadcastMessage("DelItem", keyName, SendMessageOptions.DontRequireReceiver);
                //Скрытие замка
                hideLock();
            }
            else
            {
                // Any other held item is rejected.
                GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    //Удар от двери после разговора
    IEnumerator Slam()
    {
        // The 2 s delay lets the knock remark show before the slam and rattle.
        yield return new WaitForSeconds(2f);

        //Дверь дребезжит
        GameObject.Find("fon").GetComponent<Animation>().Play();
        //Звук удара
        GameObject.Find("slam").GetComponent<AudioSource>().Play();

        //Give Message
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("ladder0_text8"), SendMessageOptions.DontRequireReceiver);
    }

    //Осташиваем замки
    void hideLock()
    {
        // Incrementing before the checks means the first key use sees 1 and the second sees 2.
        // Values above 2 play only the unlock sound.
        Podval.lockPodval++;
        //Открыть замок
        GameObject.Find("openLock").GetComponent<AudioSource>().Play();
        //Если первый замок
        if (Podval.lockPodval == 1)
        {
            // The first opened lock only comments; the door stays shut until the second.
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("ladder0_text9"), SendMessageOptions.DontRequireReceiver);

            // The lock objects are found by name, so "lock1" and "lock2" must exist in the scene.
            GameObject.Find("lock1").GetComponent<Animation>().Play("hideLock");
        }
        //Если второй замок
        else if (Podval.lockPodval == 2)
        {
            // The second lock hands door opening to the object named "Script" through its
            // textOpenDoor message.
            GameObject.Find("Script").BroadcastMessage("textOpenDoor", SendMessageOptions.DontRequireReceiver);

            // The second lock's visual is removed after the door text is triggered.
            GameObject.Find("lock2").GetComponent<Animation>().Play("hideLock");
        }
    }

}
