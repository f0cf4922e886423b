/*
 * Runs a small mini-game. The push button moves this object up and down along y. Each contact with
 * pin1, pin2 or pin3 plays that pin's animation and, one second later, a random lockpick sound
 * while adding one count. Three counts, or the back button, run closeGame, which removes the
 * mini-game, flips the room colliders through colSwitch and turns off the blur; only the
 * three-count path calls WinGame first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class game201 : MonoBehaviour
{
    /// <summary>
    /// Counts finished checkOpen runs. It is never reset, and the win fires only when it reaches
    /// exactly 3.
    /// </summary>
    private int lockOpen;

	void Start ()
    {
        // Both buttons must exist when Start runs. The push button is found by its clone name,
        // pushGame(Clone).
        GameObject.Find("pushGame(Clone)").GetComponent<Button>().onClick.AddListener(delegate { StartCoroutine("tryOpen"); });
        GameObject.Find("backGame").GetComponent<Button>().onClick.AddListener(delegate { closeGame(0); });
        GetComponent<Animation>().Play();
	}

    IEnumerator tryOpen()
    {
        // The animation is stopped while the position is set by hand and restarted once the motion
        // ends.
        GetComponent<Animation>().Stop();
        // Rises from y = -1.0 toward -0.63 in 0.02 steps, about 19 positions, then returns in
        // about 19 more. Each WaitForSeconds(0.005f) lasts at least one frame, so a full push
        // takes roughly 38 frames or more.
        for (float i = -1.0f; i < -0.63f; i += 0.02f)
        {
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, i, 0);
            yield return new WaitForSeconds(0.005f);
        }

        for (float i = -0.63f; i > -1.0f; i -= 0.02f)
        {
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, i, 0);
            yield return new WaitForSeconds(0.005f);
        }
        GetComponent<Animation>().Play();
    }

    void closeGame(int num)
    {
        if (num == 3)
        {
            GameObject.Find("Script").BroadcastMessage("WinGame", SendMessageOptions.DontRequireReceiver);
        }
        GameObject.Find("Script").BroadcastMessage("colSwitch", SendMessageOptions.DontRequireReceiver);
        GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
        Destroy(GameObject.Find("pushGame(Clone)"));
        // Destroys this object's whole parent, so the mini-game must sit under one container.
        Destroy(gameObject.transform.parent.gameObject);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "pin1")
        {
            StartCoroutine("checkOpen");
            col.gameObject.GetComponent<Animation>().Play();
        }else if
(col.gameObject.name == "pin2")
        {
            StartCoroutine("checkOpen");
            col.gameObject.GetComponent<Animation>().Play();
        }
        else if
(col.gameObject.name == "pin3")
        {
            StartCoroutine("checkOpen");
            col.gameObject.GetComponent<Animation>().Play();
        }
    }

    IEnumerator checkOpen()
    {
        yield return new WaitForSeconds(1.0f);
         // With integer bounds, Random.Range excludes the upper limit, so num is 1, 2 or 3.
         int num = Random.Range(1, 4);
         GameObject.Find("lockpick" + num).GetComponent<AudioSource>().Play();
            lockOpen++;
            if (lockOpen == 3)
            {
                closeGame(3);
            }
    }
}
