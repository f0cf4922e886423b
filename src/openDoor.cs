/*
 * Each method finds objects by name at call time: startRun plays dollLaugh and the doorOpen
 * animation, and dollRun and doorOpen each play one sound.
 */
using UnityEngine;

public class openDoor : MonoBehaviour {

	void startRun () {
		GameObject.Find("dollLaugh").GetComponent<AudioSource>().Play();
		GameObject.Find("doorOpen").GetComponent<Animation>().Play();
	}
	
	void dollRun () {
		GameObject.Find("dollRun").GetComponent<AudioSource>().Play();
	}
	
	void doorOpen () {
		GameObject.Find("dollOpenDoor").GetComponent<AudioSource>().Play();
	}
}
