using UnityEngine;

/// <summary>
/// Reception room setup. The static fields keep the box-opened flag and the keypad input between
/// visits to the scene.
/// </summary>
public class Reception : MonoBehaviour {

    //Открылась ли коробка
    public static int openLockReception = 0;

    //Код замка
    public static string lockRecCode;


    // Use this for initialization
    void Start()
    {
        //Анимация
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");

        //Если такое уже открывали
        if (openLockReception == 1)
        {
            GameObject.Find("box").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("box").GetComponent<BoxCollider2D>().enabled = true;
            // When the box was opened on an earlier visit, the box is restored and the lock
            // removed, so the code isn't asked again.
            Destroy(GameObject.Find("bigLock"));
        }

        // The showBut messages take a two-slot array: localized button text, then a target string.
        object[] tempStorage = new object[2];
        //Текст кнопки
        tempStorage[0] = LocalizationManager.instance.GetLocalizedValue("but_back");

        //Говорим что за комната
        if (MainScript.GamePorgress < 67){GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("reception_text1"), SendMessageOptions.DontRequireReceiver);}
        else{GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("reception_text2"), SendMessageOptions.DontRequireReceiver);}

        //На какую кнопку нажать (холл 1 этажа)
        tempStorage[1] = "Hall1(18)";
        //Show But Name
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut1", tempStorage, SendMessageOptions.DontRequireReceiver);

        //Если нажимали кнопку в чулане
        if (MainScript.GamePorgress > 32)
        {
            // Progress above 32 means the ladder-key door was already opened, so the archive
            // button is restored on re-entry.
            showBut();
        }

        //Фоновый звук
        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }

    //Обработка нажатия на кнопку а епереход в лифт
    void showBut()
    {
        // Also called by receptionTouch right after the key sets progress to 33, so the button
        // appears without reloading.
        object[] tempStorage = new object[2];
        //Текст кнопки
        tempStorage[0] = LocalizationManager.instance.GetLocalizedValue("reception_but1");

        //Какую лесенку открываем
        tempStorage[1] = "Archive(32)";

        //Show But Name
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut4", tempStorage, SendMessageOptions.DontRequireReceiver);
    }
}
