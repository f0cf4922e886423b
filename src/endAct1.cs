/*
 * bodyFall plays the bodyFall sound; startAct2, run as a coroutine, waits six seconds, sets
 * ChooseAct to 2 and loads ActChange.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class endAct1 : MonoBehaviour {

	void bodyFall () {
		GameObject.Find("bodyFall").GetComponent<AudioSource>().Play();
	}

	IEnumerator startAct2(){
		yield return new WaitForSeconds(6);
		MainScript.ChooseAct = 2;
		SceneManager.LoadScene("ActChange");
	}
}
