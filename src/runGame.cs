/*
 * Spawns at a random spot and lasts one second. A click first plays gameGood and adds one to
 * butCarInStop.count; otherwise gameBed plays. Destroying the object stops the pending coroutine.
 */
using UnityEngine;
using System.Collections;

public class runGame : MonoBehaviour {
	void Start() {

		transform.position = new Vector3(Random.Range(-2.5f,2.5f),Random.Range(-1.3f,0.8f),0);	
		StartCoroutine("delBut");
	}

	IEnumerator delBut (){
		yield return new WaitForSeconds (1);

		GameObject.Find ("gameBed").GetComponent<AudioSource> ().Play ();
		Destroy (this.gameObject);
	}

	private void OnMouseDown() {
		GameObject.Find ("gameGood").GetComponent<AudioSource>().Play();
		butCarInStop.count++;
		print(butCarInStop.count);
		
		Destroy(this.gameObject);
		
	}
}
