/*
 * Sets fixed sorting orders on named sprites so the head (5) draws over the body (4), and dead
 * plays the screamer sound and broadcasts Death.
 */
using UnityEngine;

public class openDoorScreamer : MonoBehaviour {

    void changesort()
    {
        GameObject.Find("handRight").GetComponent<SpriteRenderer>().sortingOrder = 5;
    }

    void changesort2()
    {
        GameObject.Find("body").GetComponent<SpriteRenderer>().sortingOrder = 4;
        GameObject.Find("head").GetComponent<SpriteRenderer>().sortingOrder = 5;
    }

    void dead()
    {
        GameObject.Find("screamer").GetComponent<AudioSource>().Play();
        GameObject.Find("ContrlPanel").BroadcastMessage("Death", SendMessageOptions.DontRequireReceiver);
    }
}
