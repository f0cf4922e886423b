/*
 * Sets up the car-back scene when it loads: it plays the fade-in animation, shows light sprites
 * from the shared `brokLight` flag, and sets the control panel text. It then uses
 * `MainScript.GamePorgress` to choose one of three bands, each with its own exit-button target and
 * its own scene objects to destroy. Past a threshold inside each band it calls `colOn` to make the
 * car parts clickable.
 */
using UnityEngine;
using UnityEngine.UI;

public class butCarBack : MonoBehaviour {
    /// <summary>
    /// Static, so the value carries between scene loads: 1 shows `light`, 2 shows `light2`, 3 shows
    /// both, and any other value shows neither.
    /// </summary>
    public static int brokLight = 0;
    // Use this for initialization
    void Start() {
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
        if (brokLight == 1) { //свет
            GameObject.Find("light").GetComponent<SpriteRenderer>().enabled = true;
        } else if (brokLight == 2) {
            GameObject.Find("light2").GetComponent<SpriteRenderer>().enabled = true;
        } else if (brokLight == 3){
            GameObject.Find("light").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("light2").GetComponent<SpriteRenderer>().enabled = true;
        }

        // Passed whole to `showBut3`: slot 0 holds the localized button label and slot 1 the
        // target string set by the progress band below.
        object[] msg = new object[2];

        msg[0] = LocalizationManager.instance.GetLocalizedValue("detective1_but6");
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective1_text32"), SendMessageOptions.DontRequireReceiver);

        // Bands: below 19, 19 to 50, and 51 or more; for example, progress 40 takes the second
        // band and calls `colOn` because 40 > 36.
        if (MainScript.GamePorgress < 19) {
            if (MainScript.GamePorgress > 10)
                colOn();
            msg[1] = "CarOut(13)";
            Destroy(GameObject.Find("RainPrefab2D"));
            Destroy(GameObject.Find("face"));
        }
        else if (MainScript.GamePorgress < 51) {
            if (MainScript.GamePorgress > 36)
                colOn();
            msg[1] = "ChapelOut(34)";
            Destroy(GameObject.Find("scane"));
            Destroy(GameObject.Find("face"));
        } else {
            if (MainScript.GamePorgress > 60)
                colOn();
            msg[1] = "HospitalOut(50)";
            Destroy(GameObject.Find("scane"));
            Destroy(GameObject.Find("RainPrefab2D"));
        }

       

        // The last band keeps `face` in its branch, so only progress above 60 removes it here.
        if (MainScript.GamePorgress > 60)
            Destroy(GameObject.Find("face"));

        GameObject.Find("ContrlPanel").BroadcastMessage("showBut3", msg, SendMessageOptions.DontRequireReceiver);
        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Turns on the part colliders and swaps the trunk from clickable to a visible sprite.
    /// </summary>
    void colOn(){
        GameObject.Find("health").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("shina").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("light").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("light2").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("trunk").gameObject.GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("trunk").gameObject.GetComponent<SpriteRenderer>().enabled = true;

        // At progress 62 the crowbar appears; at 61 the `tryapka` object appears.
        if (MainScript.GamePorgress == 12 || MainScript.GamePorgress == 38 || MainScript.GamePorgress == 62)
        {
            GameObject.Find("crowbar").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("crowbar").GetComponent<SpriteRenderer>().enabled = true;
        }
        else if (MainScript.GamePorgress == 11 || MainScript.GamePorgress == 37 || MainScript.GamePorgress == 61)
        {
            GameObject.Find("tryapka").gameObject.GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("tryapka").gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
    }
    void colOff() {
        GameObject.Find("health").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("shina").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("light").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("light2").GetComponent<BoxCollider2D>().enabled = false;
    }
}
