/*
 * Plays a random footstep clip; integer Random.Range excludes 5, so step1 to step4.
 */
using UnityEngine;

public class LadderSteps : MonoBehaviour
{
    void step() {
        int rand = Random.Range(1,5);
        GameObject.Find("step"+rand).GetComponent<AudioSource>().Play();
    }
}
