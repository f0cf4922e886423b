using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// One keypad button. Its GameObject name is appended to the shared code string, so button names
/// are the code symbols.
/// </summary>
public class lockRecBut : MonoBehaviour {

    //Если иажать на кнопку замка
    void OnMouseDown()
    {
        // The code only grows and is compared for exact equality, so any wrong press spoils this
        // attempt. Only opening the big lock again resets it to empty.
        Reception.lockRecCode += gameObject.name;
        //Нажать на саму кнопку
        GetComponent<Animation>().Play();
        //Звук нажатия
        GameObject.Find("pushLock").GetComponent<AudioSource>().Play();

        //Если подобрали код
        if (Reception.lockRecCode == "but1but2but3but10")
        {
            //Запоминаем для входа следующий раз в локу
            Reception.openLockReception = 1;

            //Analytics
            Analytics.CustomEvent("act3ReceptionEasterEgg");

            //Открываем коробку
            //Открыть коробку
            GameObject.Find("openBox").GetComponent<AudioSource>().Play();

            GameObject.Find("box").GetComponent<SpriteRenderer>().enabled = true;

            GameObject.Find("box").GetComponent<BoxCollider2D>().enabled = true;

            GameObject.Find("door").GetComponent<BoxCollider2D>().enabled = true;

            //Комментарий от замка
            if (MainScript.GamePorgress < 67){GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("reception_text3"), SendMessageOptions.DontRequireReceiver);}
            else{GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("reception_text4"), SendMessageOptions.DontRequireReceiver);}

            //Блюр
            GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);

            //Уничтожение замка
            Destroy(GameObject.Find("bigLock"));
        }
    }
}
