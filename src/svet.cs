/*
 * svetFlicker plays the AudioSource on the object named flicker.
 */
using UnityEngine;

public class svet : MonoBehaviour {

	void svetFlicker () {
		GameObject.Find ("flicker").GetComponent<AudioSource>().Play();
	}
}
