/*
 * Controls the car radio in the drive scene. Start plays a random tune; StartDead slowly darkens
 * the screen and fades the tune into a crash and death; WakeUp reverses the fade and moves on to
 * the chapel scene; endScane makes the same exit after a fixed delay. Each tap advances tuneNum:
 * reaching 5 starts WakeUp, and any other value restarts the fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class magnitola : MonoBehaviour
{
    private int tuneNum;

    private void Start()
    {
        // Integer Random.Range excludes its upper bound, so the first tune is 1 to 4.
        tuneNum = Random.Range(1, 5);
        GameObject.Find("tune").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/tune" + tuneNum);
        GameObject.Find("tune").GetComponent<AudioSource>().Play();
    }

    private IEnumerator StartDead()
    {
        // The loop starts from the current alpha and adds 0.01 every 0.2 s. Starting from 0 that
        // is about 101 steps, roughly 20 s, while the tune volume falls as 1 - alpha.
        for (float i = GameObject.Find("fonBlack").GetComponent<SpriteRenderer>().color.a; i < 1.01f; i += 0.01f)
        {
            GameObject.Find("fonBlack").GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, i);
            GameObject.Find("tune").GetComponent<AudioSource>().volume = 1f - i;
            yield return new WaitForSeconds(0.2f);
        }
        // Alpha goes back to 0 after the loop, so deadCar and the crash play on an uncovered
        // screen.
        GameObject.Find("fonBlack").GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);

        GameObject.Find("road").GetComponent<Animation>().Play("deadCar");
        this.GetComponent<BoxCollider2D>().enabled = false;
        Destroy(GameObject.Find("polosa"));
        GameObject.Find("drift1").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(1f);

        Analytics.CustomEvent("act6CarCrash");
        GameObject.Find("carCrash").GetComponent<AudioSource>().Play();
        GameObject.Find("ContrlPanel").BroadcastMessage("Death", SendMessageOptions.DontRequireReceiver);
    }

    private IEnumerator WakeUp()
    {
        // This counts alpha down from wherever StartDead stopped, so recovery takes as long as the
        // darkening so far: stopping at 0.4 takes about 41 steps, roughly 8 s.
        for (float i = GameObject.Find("fonBlack").GetComponent<SpriteRenderer>().color.a; i > -0.01f; i -= 0.01f)
        {
            GameObject.Find("fonBlack").GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, i);
            GameObject.Find("tune").GetComponent<AudioSource>().volume = 1f - i;
            yield return new WaitForSeconds(0.2f);
        }
        this.GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut");
        yield return new WaitForSeconds(1f);
        GameObject.Find("carStop").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("ChapelOut(34)");
    }

    private IEnumerator endScane()
    {
        yield return new WaitForSeconds(10f);
        this.GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut");
        yield return new WaitForSeconds(1f);
        GameObject.Find("carStop").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("ChapelOut(34)");
    }

    private void OnMouseDown()
    {
        tuneNum += 1;
        GameObject.Find("tune").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Detective/Act6/Road/Sounds/tune" + tuneNum);
        GameObject.Find("tune").GetComponent<AudioSource>().Play();
        GameObject.Find("leftHand2").GetComponent<Animation>().Play("changeRadio");

        // Starting from tune 3, one tap gives 4 and restarts StartDead from the current alpha. The
        // next tap gives 5, which starts WakeUp and resets tuneNum to 0, so a later tap loads
        // tune1.
        if (tuneNum == 5)
        {
            this.StopCoroutine("StartDead");
            this.StartCoroutine("WakeUp");
            tuneNum = 0;
        }
        else
        {
            this.StopCoroutine("StartDead");
            this.StopCoroutine("WakeUp");
            this.StartCoroutine("StartDead");
        }
    }
}
