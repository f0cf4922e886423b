/*
 * Sets up the kitchen scene that links the toilet and bedroom, using static flags from other
 * scenes. bedroom.clothing decides which window object is interactive, and koffeStart set to 1
 * starts the steam animations and the coffee loop. The two buttons lead to Toilet(27) and
 * Bedroom(26). colOff and colOn switch the listed kitchen colliders together. endAct4 closes the
 * act: it sets MainScript.ChooseAct to 5, fades out, plays one of two ending sounds and loads
 * ActChange.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class kitchen : MonoBehaviour
{
    /// <summary>
    /// Static, so it persists across scene loads; only the value 1 is checked here.
    /// </summary>
    public static int koffeStart = 0;
    
    void Start()
    {
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
        
        // Below stage 4 only the closed window is clickable. At stage 4 the open window gets both
        // its collider and its sprite, since it is hidden until then.
        if (bedroom.clothing < 4) {
            GameObject.Find("closeWindow").GetComponent<BoxCollider2D>().enabled = true;
        }
        else {
            GameObject.Find("openWindow").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("openWindow").GetComponent<SpriteRenderer>().enabled = true;
        }
        
        if (koffeStart == 1) {
            StartCoroutine("parChek");
            GameObject.Find("coffeLoop").GetComponent<AudioSource>().Play();
        }
        
        object[] param = {LocalizationManager.instance.GetLocalizedValue("detective2_but1"), "Toilet(27)"};
        object[] param2 = {LocalizationManager.instance.GetLocalizedValue("detective2_but2"), "Bedroom(26)"};
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text4"), SendMessageOptions.DontRequireReceiver);
        GameObject.Find("ContrlPanel").BroadcastMessage("Disable", SendMessageOptions.DontRequireReceiver);
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut3", param, SendMessageOptions.DontRequireReceiver);
        GameObject.Find("ContrlPanel").BroadcastMessage("showBut4", param2, SendMessageOptions.DontRequireReceiver);
        
        // Needs all three conditions together. This second changeText replaces the text4 sent
        // above.
        if (toilet.rakovina == 1 && bedroom.clothing == 4 && koffeStart == 1) {
             GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text5"), SendMessageOptions.DontRequireReceiver);
        }

        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }
    
    /// <summary>
    /// Turns off every listed collider so clicks cannot reach kitchen objects.
    /// </summary>
    void colOff()
    {
        GameObject.Find("raka").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("beer").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("closeWindow").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("openWindow").GetComponent<BoxCollider2D>().enabled = false;

        // shkaf can carry several BoxCollider2D components, so all of them are toggled, not just
        // the first.
        foreach(BoxCollider2D box in GameObject.Find("shkaf").GetComponents<BoxCollider2D>()) {
            box.enabled = false;
         }
        
        GameObject.Find("plita").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("flower").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("recorder").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("koffe").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("lampa").GetComponent<BoxCollider2D>().enabled = false;
    }
    
    /// <summary>
    /// Enables both window colliders whatever the clothing stage, unlike Start, which enables only
    /// one.
    /// </summary>
    void colOn()
    {
        GameObject.Find("raka").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("beer").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("closeWindow").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("openWindow").GetComponent<BoxCollider2D>().enabled = true;

        foreach(BoxCollider2D box in GameObject.Find("shkaf").GetComponents<BoxCollider2D>()) {
            box.enabled = true;
         }
         
        GameObject.Find("plita").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("flower").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("recorder").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("koffe").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("lampa").GetComponent<BoxCollider2D>().enabled = true;
    }
    
    /// <summary>
    /// Starts the par animation, then par2 one second later.
    /// </summary>
    IEnumerator parChek() {
        GameObject.Find("par").GetComponent<Animation>().Play();
        yield return new WaitForSeconds(1);
        GameObject.Find("par2").GetComponent<Animation>().Play();
    }
    
    /// <summary>
    /// num 1 gives the go-away ending with a 5-second wait; any other value gives the sleep ending
    /// with a 10-second wait.
    /// </summary>
    IEnumerator endAct4(int num)
    {
        GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
        // Set before the scene load, so ActChange sees act 5.
        MainScript.ChooseAct = 5;
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOutLong");
        
        if (num == 1) {
            Analytics.CustomEvent("act4EndGoAway");
            GameObject.Find("goAway").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(5);
        }
        
        else {
            Analytics.CustomEvent("act4EndSleep");
            GameObject.Find("closeOff").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(10);
        }
        
        SceneManager.LoadScene("ActChange");
    }
}
